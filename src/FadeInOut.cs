using UnityEngine;

public class FadeInOut : MonoBehaviour
{

    public GameObject cover;
    public float fadeSpeed = 20f;

    bool sceneStarting = true;

    // Use this for initialization
    void Awake()
    {
        // Replaces the assigned prefab with a clone placed at Game.screenArea.height on every
        // axis, so later code changes the clone and not the prefab.
        cover = Instantiate(cover, Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject;

        cover.transform.localScale = NewScale(cover, Screen.width, Screen.height);
    }

    // Update is called once per frame
    void Update()
    {
        if (sceneStarting)
        {
            StartScene();
        }
    }

    public Vector3 NewScale(GameObject theGameObject, float newSizeX, float newSizeY)
    {
        float currentWidth = theGameObject.GetComponent<Renderer>().bounds.size.x;
        float currentHeight = theGameObject.GetComponent<Renderer>().bounds.size.y;
        Vector3 theScale = theGameObject.transform.localScale;
        // Scales by the ratio of target to current size, e.g. bounds width 2 at scale 1 with
        // target 800 gives scale 400.
        theScale.x = newSizeX * theScale.x / currentWidth;
        theScale.y = newSizeY * theScale.y / currentHeight;
        return theScale;
    }

    void FadeToClear()
    {
        // Lerp moves a fraction fadeSpeed times deltaTime of the remaining distance toward clear,
        // capped at 1.
        cover.GetComponent<SpriteRenderer>().color = Color.Lerp(cover.GetComponent<SpriteRenderer>().color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack()
    {
        cover.GetComponent<SpriteRenderer>().color = Color.Lerp(cover.GetComponent<SpriteRenderer>().color, Color.black, fadeSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();

        // The lerp only nears zero alpha, so this cutoff snaps to clear and ends the fade.
        if (cover.GetComponent<SpriteRenderer>().color.a <= 0.05f)
        {

            cover.GetComponent<SpriteRenderer>().color = Color.clear;
          

            sceneStarting = false;
        }
    }

    public void EndScene()
    {
		// Each call fades only one step, so the caller must call this every frame.
		FadeToBlack();
    }
}
