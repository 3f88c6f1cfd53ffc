/*
 * Plays a sound and spawns a smoke sprite under a parent, offset left and down. The spawned
 * object's Start coroutine shows six frames 0.1 seconds apart and then destroys itself.
 */
using System.Collections;
using UnityEngine;

namespace Ralsafen.Ikusei
{
    public class SmokeEffect : MonoBehaviour
    {
        public static void Create(GameObject parent)
        {
            MonoSingleton<SEManager>.instance.Play(SEType.trumpet1);
            var sobj = NGUITools.AddChild(parent, SingletonMonoBehaviour<IkuseiControl>.Instance.SmokePrefab);
            sobj.transform.localPosition = Vector3.left * 8 + Vector3.down * 53;
        }

        IEnumerator Start()
        {
            var sprite = GetComponent<UISprite>();
            sprite.spriteName = "ef_smork_01";
            sprite.MakePixelPerfect();
            float t = 0.1f;
            string prefix = "ef_smork_";
            string[] anims = new string[] { "01", "02", "03", "04", "05", "06" };
            int i = 0;
            int max = anims.Length;
            while (true)
            {
                yield return new WaitForSeconds(t);
                // Frame 01 is shown first; i runs 1 to 5 for frames 02 to 06, and i = 6 destroys
                // the object after about 0.6 seconds.
                if (++i >= max)
                {
                    Destroy(this.gameObject);
                    break;
                }
                sprite.spriteName = prefix + anims[i];
            }
        }
    }
}
