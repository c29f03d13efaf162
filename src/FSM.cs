/*
 * A string-keyed state machine for one sprite. Register binds a state and stores it by ID,
 * replacing any state with the same ID. ChangeState calls the old state's OnExit with the new ID
 * before the new state's OnEnter, and tUpdate updates only the current state.
 */
using System.Collections.Generic;

public class FSM
{
    private Dictionary<string, TState> states = new Dictionary<string, TState>();
    private TSprite sprite;
    private TState curState;

    public FSM(TSprite sprite)
    {
        this.sprite = sprite;
    }

    public void Register(TState state)
    {
        state.Init(this, sprite);
        states[state.ID] = state;
        state.OnRegister();
    }

    public void ChangeState(string id, object info = null)
    {
        if (curState != null)
        {
            curState.OnExit(id);
        }
        curState = states[id];
        curState.OnEnter(info);
    }

    public void tUpdate()
    {
        if (curState != null)
        {
            curState.OnUpdate();
        }
    }

    public bool IsCurrStateID(string id)
    {
        return curState != null && curState.ID == id;
    }
}
