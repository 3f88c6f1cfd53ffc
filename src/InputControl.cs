/*
 * Turns mouse input into hits on the game's keys. UpdateInputGame reads the button state, converts
 * the cursor to a world point and asks each key in game.keys whether it was struck. UpdateInput
 * must run before the hit test in each frame, because it clears the one-frame action flag and
 * refreshes touchPoint. Init must be called first so that game is found. Subclasses override the
 * virtual methods for other input sources.
 */
using UnityEngine;

public class InputControl
{

    public const int TYPE_PC = 0;
    public const int TYPE_MOBILE = 1;
    public Touch[] myTouches;
    public bool screenPressed;
    public bool action;
    public Vector2 touchPoint;
    public int type;

  

    protected Game game;

    public virtual void Init(int type)
    {
        this.type = type;
        // The point (-1, -1) means that nothing has been touched yet.
        touchPoint = -Vector2.one;
        screenPressed = action = false;
        if (!game)
            game = GameObject.Find("Game").GetComponent<Game>();
    }

    /// <summary>
    /// Returns the held state. A press sets it and raises action for this frame, a release clears
    /// it, and otherwise the value passed in carries over.
    /// </summary>
    protected virtual bool CheckForScreenTouch(bool touched)
    {
        if (Input.GetMouseButtonDown(0))
            touched = action = true;
        if (Input.GetMouseButtonUp(0))
            touched = false;

        return touched;
    }

    public virtual void UpdateInputGame()
    {
        UpdateInput();

        if (action)
        {
            int nextKeyIndex = game.GetNextKeyIndex();
            KeyController.Collision result = KeyController.Collision.miss;
            // A target hit ends the search at once. A notTarget hit is remembered, but later keys
            // are still checked for a target.
            for (int i = 0; i < game.keys.Count; i++)
            {
                KeyController.Collision collision = game.keys[i].CheckCollision(touchPoint, nextKeyIndex);
                if (collision == KeyController.Collision.target)
                {
                    result = collision;
                    break;
                }
                else if (collision == KeyController.Collision.notTarget)
                    result = collision;
            }

            // A press counts as a miss only if it touched no key at all, and only while the game
            // is playing.
            if (result == KeyController.Collision.miss && game.state == Game.STATE_PLAY)
            {
                game.CheckForMissTouch(touchPoint);
            }
        }
    }

    protected virtual void UpdateInput()
    {
        action = false;
        screenPressed = CheckForScreenTouch(screenPressed);

        if (screenPressed || action)
        {
            touchPoint = GetScreenTouch();
        }
    }

    public Vector2 GetScreenTouch()
    {
        touchPoint = (Vector2)Input.mousePosition;
        touchPoint = GetScreenPosition(touchPoint);
        return touchPoint;
    }

    public Vector2 GetScreenTouch(Touch touch)
    {
        touchPoint = (Vector2)Input.mousePosition;
        touchPoint = GetScreenPosition(touch.position);
        return touchPoint;
    }

    public Vector2 GetScreenPosition(Vector3 point)
    {
        // The depth is the camera's negated z, so for a camera at z = -10 the point is placed 10
        // units in front of it.
        point.z = Camera.main.gameObject.transform.position.z * -1;
        point = Camera.main.ScreenToWorldPoint(point);
        return new Vector2(point.x, point.y);
    }
}
