/*
 * Per-frame input layer. Update maps the keyboard and mouse to hero movement while playing,
 * KeyDown and KeyUp answer queries by bit-flag key, and OnGUI latches an extra ENTER source into
 * bit masks. OnGUI runs after LateUpdate in a Unity frame, so masks it sets are read by the next
 * frame's Update and then cleared in that frame's LateUpdate. LateUpdate also drives the camera's
 * late update.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    private static InputManager ins;
    /// <summary>
    /// Each key is one bit, so codes can be OR-combined in the masks below. SOUND_ADD and SOUND_SUB
    /// have no case in KeyDown or KeyUp, so both methods return false for them.
    /// </summary>
    public const int UP = 1 << 0;
    public const int DOWN = 1 << 1;
    public const int LEFT = 1 << 2;
    public const int RIGHT = 1 << 3;
    public const int ENTER = 1 << 4;
    public const int MENU = 1 << 5;
    public const int RETURN = 1 << 6;
    public const int SOUND_ADD = 1 << 7;
    public const int SOUND_SUB = 1 << 8;
    /// <summary>
    /// keyDownCode and keyUpCode hold bits for one frame only. keyPressCode holds the bits of a
    /// press until all keys are released.
    /// </summary>
    private int keyDownCode = 0;
    private int keyUpCode = 0;
    private int keyPressCode = 0;

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }
    public static InputManager GetIns()
    {
        return ins;
    }

    void Update()
    {
        if (GameState.GetIns().IsCurState(GameState.GS_PLAYING))
        {
            //按下上键 或者 鼠标左键
            if (Hero.GetIns().CanInput())
            {
                // Mouse button 0 acts like the UP key, so holding the button keeps the hero rising
                // and releasing it sends the hero down.
                if (GetIns().KeyDown(InputManager.UP) || Input.GetMouseButtonDown(0))
                {
                    Hero.GetIns().MoveUp();
                }

                if (GetIns().KeyUp(InputManager.UP) || Input.GetMouseButtonUp(0))
                {
                    Hero.GetIns().MoveDown();
                }

                if (GetIns().KeyDown(InputManager.DOWN))
                {
                    Hero.GetIns().MoveDown();
                }
            }

        }
    }

    void LateUpdate()
    {
        // Cleared here so that a bit set in OnGUI is seen only by the next Update.
        keyUpCode = 0;  //按键按起
        keyDownCode = 0; //键盘按下

        CameraManager.GetIns().tLateUpdate();
    }

    //判断是否按下key
    public bool KeyDown(int key)
    {
        switch (key)
        {
            case InputManager.UP:
                return Input.GetKeyDown(KeyCode.UpArrow);
            case InputManager.DOWN:
                return Input.GetKeyDown(KeyCode.DownArrow);
            case InputManager.LEFT:
                return Input.GetKeyDown(KeyCode.LeftArrow);
            case InputManager.RIGHT:
                return Input.GetKeyDown(KeyCode.RightArrow);
            case InputManager.MENU:
                return Input.GetKeyDown(KeyCode.Menu);
            case InputManager.RETURN:
                return Input.GetKeyDown(KeyCode.Escape);
            // ENTER has four sources: keypad Enter, Return, joystick button 0, and the ENTER bit
            // latched by OnGUI.
            case InputManager.ENTER:

                if (Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    return true;
                }

                if (Input.GetKeyDown(KeyCode.Return))
                {
                    return true;
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton0))
                {
                    return true;
                }
                // Example: keyDownCode 16 (ENTER) & ENTER gives 16 > 0, so the result is true. Any
                // other bits alone give 0.
                int v = keyDownCode & key;
                if (v > 0) return true;
                return false;
            default:
                return false;
        }

    }

    //判断是否按起key
    public bool KeyUp(int key)
    {
        switch (key)
        {
            case InputManager.UP:
                return Input.GetKeyUp(KeyCode.UpArrow);
            case InputManager.DOWN:
                return Input.GetKeyUp(KeyCode.DownArrow);
            case InputManager.LEFT:
                return Input.GetKeyUp(KeyCode.LeftArrow);
            case InputManager.RIGHT:
                return Input.GetKeyUp(KeyCode.RightArrow);
            case InputManager.MENU:
                return Input.GetKeyUp(KeyCode.Menu);
            case InputManager.RETURN:
                return Input.GetKeyUp(KeyCode.Escape);
            case InputManager.ENTER:
                if (Input.GetKeyUp(KeyCode.KeypadEnter))
                {
                    return true;
                }

                if (Input.GetKeyUp(KeyCode.Return))
                {
                    return true;
                }
                if (Input.GetKeyUp(KeyCode.JoystickButton0))
                {
                    return true;
                }
                int v = keyUpCode & key;
                if (v > 0) return true;
                return false;
            default:
                return false;
        }

    }



    void OnGUI()
    {
        // OnGUI can run several times a frame. The OR keeps the ENTER bit set until LateUpdate
        // clears it.
        if (Input.anyKeyDown)
        {
            Event e = Event.current;
            string keyCode = e.keyCode.ToString();
            switch (keyCode)
            {
                // Compares the key code's string name, so only a key code whose name is exactly
                // "10" sets ENTER.
                case "10":
                    keyDownCode |= ENTER;
                    break;
            }

            // Copies the whole down mask, so a press remembered here survives the LateUpdate clear
            // of keyDownCode.
            keyPressCode = keyDownCode;
        }

        // Once no key is held, the latched press becomes a one-frame release, which makes
        // KeyUp(ENTER) true in the next Update.
        if (keyPressCode != 0 && !Input.anyKey)
        {
            keyUpCode = keyPressCode;
            keyPressCode = 0;
        }
    }

}
