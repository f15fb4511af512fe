/*
 * Runs a one-button game loop. Pressing Jump starts the walk, holding it scrolls the world to the
 * left, and releasing it kills the player. After death, the next Jump press reloads the scene
 * chosen by sceneToLoad. It sets flags on the linked StickScr so that clicks there only count
 * while the player is moving and alive. When StickScr calls PlayerWin, input stops and the credits
 * sequence begins.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PlayerScr : MonoBehaviour
{
    [SerializeField]
    float speed;

    [SerializeField]
    StickScr stickScr;

    bool isDead;
    bool hasWon;

    [SerializeField]
    Animator anim;

    [SerializeField]
    GameObject worldObj, playerObj;

    [SerializeField]
    Transform spawnPos;

    [SerializeField]
    int sceneToLoad;

    [SerializeField]
    CreditsScr credits;

    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        if (!hasWon)
        {
            if (!isDead)
            {
                //is alive
                if (Input.GetButtonDown("Jump"))
                {
                    Debug.Log("Oi");

                    stickScr.IsMoving = true;

                    anim.SetBool("walkin", true);
                }

                // The world moves instead of the player, and Time.deltaTime makes speed a rate in
                // units per second.
                if (Input.GetButton("Jump"))
                {
                    //walk forward

                    worldObj.transform.Translate(Vector3.left * speed * Time.deltaTime);
                }

                if (Input.GetButtonUp("Jump"))
                {
                    //stop walking forward and die

                    Debug.Log("Dead");

                    isDead = true;

                    anim.SetBool("dyin", true);

                    stickScr.IsDead = true;



                }
            }
            else
            {
                if (Input.GetButtonDown("Jump"))
                {
                    SceneManager.LoadScene(sceneToLoad);

                }
            }
        }
    }

    public void PlayerWin()
    {

        anim.SetBool("winnin", true);

        // With this set, Update ignores all input, including the restart press.
        hasWon = true;

        credits.TheEnd();
    }
}
