/*
 * Records whether the widget acts as the pause or the resurrection screen; setTitleState only
 * stores it.
 */
using UnityEngine;

public enum TitleState
{
    pauseState,
    resurrectionState
}

//暂停 / 复活
public class pauseWidgetCS : MonoBehaviour
{
    public TitleState titleState;

    public void setTitleState(TitleState state)
    {
        titleState = state;
    }
}
