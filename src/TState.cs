/*
 * Abstract base for states that keep an ID, an FSM and a sprite, with empty virtual hooks for
 * subclasses to override.
 */
using UnityEngine;

public abstract class TState {
    public string ID = null;
    public FSM fsm = null;
    public TSprite sprite = null;

    public TState(string ID) {
        this.ID = ID;
    }

    /// <summary>
    /// The fsm and sprite fields stay null until this runs.
    /// </summary>
    public void Init (FSM fsm, TSprite sprite) {
        this.fsm = fsm;
        this.sprite = sprite;
    }

    public virtual void OnRegister () {            
    }

    public virtual void OnEnter(object info=null) {

    }

    public virtual void OnUpdate() {
    }

    public virtual void OnExit (string id) {
    }
}
