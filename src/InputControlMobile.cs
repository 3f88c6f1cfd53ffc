/*
 * Replaces the mouse path with multi-touch. Each touch that begins this frame is tested against
 * the game's keys together with its finger id, and a touch that hits no key during play is
 * reported as a miss.
 */
using UnityEngine;

public class InputControlMobile : InputControl
{
    int keyIndex;
    public override void Init(int type)
    {
        base.Init(type);
    }

    protected override void UpdateInput()
    {
        myTouches = Input.touches;
    }

    public override void UpdateInputGame()
    {
        myTouches = Input.touches;
        // The next key index is fetched once per frame and shared by all touches. It is -1 when
        // there are none.
        if (myTouches.Length > 0)
            keyIndex = game.GetNextKeyIndex();
        else keyIndex = -1;
        for (int i = 0; i < myTouches.Length; i++)
        {
            if (myTouches[i].phase == TouchPhase.Began)
            {
                // The first new touch that misses every key during play is reported and ends the
                // loop, so later touches in the same frame are not tested.
                if (UpdateScreenTouch(myTouches[i]) == KeyController.Collision.miss && game.state == Game.STATE_PLAY)
                {
                    game.CheckForMissTouch(GetScreenTouch(myTouches[i]));
                    break;
                }
            }
        }
    }
 
    KeyController.Collision UpdateScreenTouch(Touch touch)
    {
        Vector2 point = GetScreenTouch(touch);
        KeyController.Collision result = KeyController.Collision.miss;
        // A target returns immediately. Otherwise the last result that was not a miss is kept.
        for (int i = 0; i < game.keys.Count; i++)
        {
            KeyController.Collision collision = game.keys[i].CheckCollision(point, keyIndex, touch.fingerId);

            if (collision != KeyController.Collision.miss)
                result = collision;

            if (result == KeyController.Collision.target)
                return result;
        }

        return result;
    }
}
