/*
 * Turns a left click on this object into a win, but only while the player is moving and not yet
 * dead; PlayerScr sets both of these flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StickScr : MonoBehaviour, IPointerClickHandler
{
    public bool IsMoving;

    public bool IsDead;

    [SerializeField]
    Animator anim;

    [SerializeField]
    PlayerScr player;

    public void OnPointerClick(PointerEventData _eventData)
    {
        if ((!IsDead) && (_eventData.button == PointerEventData.InputButton.Left) && (IsMoving))
        {
            Debug.Log("you win!");

            player.PlayerWin();
        }
    }
}
