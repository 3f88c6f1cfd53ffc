/*
 * Animates a pooled star sprite that drifts, spins, flips through animationSprites and fades out,
 * then hands itself back to Game. Awake hides it, Init positions and activates it, and Update
 * moves it only while state is ACTIVE. RemoveStar ends its life once alpha drops below zero. speed
 * and fade are static, so each Init sets them to KeyController's values for every star at once.
 */
using UnityEngine;

public class StarController : MonoBehaviour
{
    public const int STATE_INACTIVE = 0;
    public const int STATE_ACTIVE = 1;

    public const float ROTATION = 5;

    public int state;
    public Sprite[] animationSprites;
    private float rotation;
    private float animationTimer;
    private int animationIndex;
    private bool activated;
    private Game game;

    public static Vector3 speed = new Vector3(0, -2.0f);
    public static Color fade = new Color(0, 0, 0, -2.5f);
    public static float animationSpeed = 2.0f;

    // Use this for initialization
    public void Awake()
    {
        SetEnable(false);
    }

    public void Init(Game game, Vector3 pos)
    {
        this.game = game;
        state = STATE_ACTIVE;
        speed = KeyController.speed;
        animationIndex = 0;
        animationTimer = 0;
        GetComponent<SpriteRenderer>().sprite = animationSprites[0];
        // A random spin of up to 5 degrees per second in either direction, fixed for the star's
        // life.
        rotation = Random.Range(-ROTATION, ROTATION);
        fade = KeyController.fade;
        // Integer Random.Range excludes the upper bound, so the result is 0 or 1, an even chance
        // of mirroring.
        GetComponent<SpriteRenderer>().flipX = Random.Range(0, 2) == 1 ? true : false;
        // Restores full alpha, since a reused star ended with alpha below zero.
        GetComponent<SpriteRenderer>().color = Color.white;
        SetEnable(true);
        transform.position = pos;
        // The star starts a quarter of its height above pos.
        transform.position += new Vector3(0, GetComponent<Renderer>().bounds.size.y * 0.25f);
    }

    public void Update()
    {
        switch (state)
        {
            case STATE_ACTIVE:
                UpdateActive();
                break;

            case STATE_INACTIVE:
                break;
        }
    }

    public void UpdateActive()
    {
        transform.position -= (speed * Time.deltaTime);
        UpdateAnimate();
        UpdateFade();
    }

    public void UpdateAnimate()
    {
        // The timer grows by animationSpeed times the frame time. At 60 fps that is about 0.033
        // per frame, which is past 0.02, so one sprite is shown per frame. After the last sprite,
        // the final one stays on screen.
        if ((animationTimer += (animationSpeed * Time.deltaTime)) > 0.02f)
        {
            if (animationIndex >= animationSprites.Length)
                return;

            GetComponent<SpriteRenderer>().sprite = animationSprites[animationIndex];

            animationIndex++;
            animationTimer = 0;
        }
    }

    public void SetEnable(bool val)
    {
        enabled = val;
        gameObject.SetActive(val);
    }

    private void UpdateFade()
    {
        transform.Rotate(0, 0, rotation * Time.deltaTime);
        Color color = GetComponent<SpriteRenderer>().color;
        // Subtracting fade lowers alpha each second when fade's alpha is positive. RemoveStar runs
        // once alpha falls below zero.
        color -= (fade * Time.deltaTime);
        GetComponent<SpriteRenderer>().color = color;
        if (color.a < 0)
            RemoveStar();
    }

    public void RemoveStar()
    {
        state = STATE_INACTIVE;
        SetEnable(false);
        // Game takes the object back after it has been deactivated.
        game.RemoveStar(this.gameObject);
    }
}
