/*
 * Builds a flashing marker that sits beside an existing key, in a lane other than that key's own,
 * where a touch landed. Init first runs CheckCollision to pick a key and a lane. That call stores
 * the key in target, the lane in posIndex and the lane centre in pos. SetPos, SetKeyDimensions and
 * CalculateHitArea read those fields later, so the call has to come before base.Init. The marker
 * never falls: UpdateKey only blinks it, and RemoveKey destroys its objects instead of disabling
 * them.
 */
using UnityEngine;

public class KeyControlMiss : KeyController
{
    public const float FLASH_TIME = 0.1f;
    public const float UPDATE_TIME = 0.5f;

    public Collision collisionType;

    private float flashTimer;
    private Vector3 pos;

    public KeyControlMiss() {}

    // overrides
    public void Init(int chordIndex, Vector2 pos, int type, Game game)
    {
        // Setup
        this.game = game;

        // Position
        CheckCollision(pos, -1);
        
        // Overlap
        StackLinear(false);
        
        // Controller Things
        base.Init(chordIndex, type, game);
        flashTimer = 0;
        SetKeyAnimation(KEY_ANIMATION_STATE_DEAD);
        transform.localScale = target.transform.localScale;
        SetKeyDimensions(length, false);
        UpdateKeyParts(transform.position);
    }

    /// <summary>
    /// Scans keys in list order and, for each key, every lane except the one it occupies, testing
    /// the touch against that lane at the key's height. The first hit stops both loops and leaves
    /// target, posIndex and pos pointing at it. The result is notTarget on a hit and target
    /// otherwise.
    /// </summary>
    public override Collision CheckCollision(Vector2 touchPos, int targetKeyIndex, int fingerID = -1)
    {
       collisionType = Collision.target;
       bool hit = false;
       for (int i = 0; i < game.keys.Count; i++)
       {
           target = game.keys[i];
           posIndex = 0;
           for (; posIndex < KeyController.startPositions.Length; posIndex++)
           {
               if (target.posIndex == posIndex)
					continue;

                   pos = new Vector2(KeyController.startPositions[posIndex], target.transform.position.y);

               if (CheckBounds(touchPos))
               {
                   hit = true;
                   collisionType = Collision.notTarget;
               }

               if (hit)
                   break;
           }

           if (hit)
               break;
       }
        
        return collisionType;
    }

    protected override bool CheckBounds(Vector2 pos)
    {
        // Padding 0 limits the area to the lane's exact width and the key's span, still shifted by
        // the frame-delay term.
        collisionArea = CalculateHitArea(true, 0);
        bool hit = collisionArea.Contains(pos);
        
        return hit;
    }
    

    /// <summary>
    /// Same geometry as the base version, but measured from target instead of from this marker.
    /// Example: a screen area 8 wide starting at x = -4 gives quarters of 2, so posIndex 2 spans x
    /// 0 to 2.
    /// </summary>
    protected override Rect CalculateHitArea(bool inputDelay = true, float padding = 0.3f)
    {
        Rect collider = new Rect();
        float frameDelay;

        float screenQuarter = Game.screenArea.width / 4f;
        float xPos = Game.screenArea.x + posIndex * screenQuarter;
        float width = screenQuarter;
        float yPos = target.transform.position.y - target.topArea.height;
        float height = target.bodyArea.height + target.topArea.height * 2;
        
        if (game.includeDelay && game.fps < 40) // Based on FPS
        {
            frameDelay = speed.y * 4.2f * 2 * Time.deltaTime;
            collider = new Rect(xPos - padding, yPos - padding * 2, width + padding * 2, height + padding * 4);
        }
        else
        {
            frameDelay = speed.y * 4.0f * Time.deltaTime;
            collider = new Rect(xPos - padding, yPos - padding, width + padding * 2, height + padding * 2);
        }
            
        if (inputDelay)
            collider.y += frameDelay;
        
        return collider;
    }

    protected override void OnCollision()
    {
    }

    public override void UpdateKey()
    {
        // With UPDATE_TIME 0.5 the timer passes FLASH_TIME 0.1 after about 0.2 seconds, so the
        // marker toggles roughly five times a second.
        flashTimer += UPDATE_TIME * Time.deltaTime;
        if (flashTimer > FLASH_TIME)
        {
            flashTimer = 0;
            // Shows the marker when it is currently clear and hides it otherwise, so each tick
            // flips its visibility.
            bool visible = GetComponent<SpriteRenderer>().color == Color.clear;
            SetVisible(visible);
            UpdateKeyParts(transform.position);
        }
    }
    
    protected override void SetPos(bool startFromTop = true, bool linearOrder = false)
    {
        // Uses the lane centre and row height that CheckCollision stored, and ignores both flags.
        transform.position = pos;
    }

    protected override void SetKeyDimensions(float length, bool reset = true)
    {
        topArea = new Rect(0, 0, keyTop.GetComponent<Renderer>().bounds.size.x, keyTop.GetComponent<Renderer>().bounds.size.y);
        topAreaHalf = new Rect(0, 0, keyTop.GetComponent<Renderer>().bounds.size.x * 0.5f, keyTop.GetComponent<Renderer>().bounds.size.y * 0.5f);
        
        // Copies the target key's scale so the marker is as tall as the key it lines up with,
        // instead of sizing it from a length.
        transform.localScale = target.transform.localScale;
        bodyArea = new Rect(0, 0, base.GetComponent<Renderer>().bounds.size.x, base.GetComponent<Renderer>().bounds.size.y);
        bodyAreaHalf = new Rect(0, 0, base.GetComponent<Renderer>().bounds.size.x * 0.5f, base.GetComponent<Renderer>().bounds.size.y * 0.5f);
    }
    
    protected override void RemoveKey()
    {
        // Destroys the marker through CleanUp after telling the game, unlike the base RemoveKey,
        // which only disables the key.
        game.RemoveKey(this, -1, false);
        CleanUp();
    }
}
