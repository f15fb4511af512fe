/*
 * Declares a panel object and an activity flag, with no behaviour attached.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    GameObject panelObj;

    bool panelActivity;
}
