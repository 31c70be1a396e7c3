/*
 * Unity component with an OnEnable hook and a public YesButton handler, both with empty bodies.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour
{

    #region UNITY FUNCTIONS

    void OnEnable()
    {
    }

    #endregion

    #region PUBLIC FUNCTIONS

    public void YesButton()
    {

    }

    #endregion

    #region STATIC FUNCTIONS

    #endregion
}
