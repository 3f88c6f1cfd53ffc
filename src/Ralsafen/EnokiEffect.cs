/*
 * Animates a character's effect sprite and a second sprite, shimeji, by swapping sprite names on
 * coroutine timers. Animation(id) chooses the loops. Id 20 runs the effect loop and the custom
 * loop, ids 21–23 hide this sprite and run only the custom loop, and any other id runs the walking
 * loop. The walking loop also mirrors and shifts this object and lifts shimeji's parent. Each loop
 * runs until Unity stops the coroutines, for example when the object is disabled.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Ralsafen
{
namespace Ikusei
{
public class EnokiEffect : MonoBehaviour
{
	[SerializeField] private UISprite shimeji;
	private int id;
	public void Animation(int id)
	{
		this.id = id;
		gameObject.SetActive(true);
		switch (id)
		{
			case 20:
				EnokiAnimation();
				CustomAnimation();
				break;
			case 21:
			case 22:
			case 23:
				GetComponent<UISprite>().enabled = false;
				CustomAnimation();
				break;
			default:
				AshiAnimation();
				break;
		}
	}
	public void CustomAnimation()
	{
		StartCoroutine(CoCustomAnimation());
	}
	IEnumerator CoCustomAnimation()
	{
		float sleep = 0.1f;
		// Only the suffix after the last '_' is replaced, and a name without '_' leaves the sprite
		// static.
		int idxof = shimeji.spriteName.LastIndexOf('_');
		if (idxof < 0) yield break;
		string prefix = shimeji.spriteName.Substring(0, idxof+1);
		string[] anims = { "02", "01", "03", "01"};
		// Starting at 3 makes the first increment wrap to 0, so a name "x_01" shows "x_02",
		// "x_01", "x_03", "x_01" in turn, one every 0.1 s.
		int animidx = 3;
		while (true)
		{
			yield return new WaitForSeconds(sleep);
			if (++animidx > 3) animidx = 0;
			shimeji.spriteName = prefix + anims[animidx];
		}
	}
	public void EnokiAnimation()
	{
		StartCoroutine(CoEnokiAnimation());
	}
	IEnumerator CoEnokiAnimation()
	{
		UISprite sprite = GetComponent<UISprite>();

		float sleep = 0.1f;
		string prefix = "simeji_20_ef";
		string[] anims = { "02", "03", "02", "01"};
		int animidx = 3;
		int max = anims.Length;
		while (true)
		{
			yield return new WaitForSeconds(sleep);
			if (++animidx >= max) animidx = 0;
			sprite.spriteName = prefix + anims[animidx];
		}
	}

	public void Enoki()
	{
		UISprite sp = GetComponent<UISprite>();
		sp.spriteName = "simeji_20_ef01";
		sp.MakePixelPerfect();
	}
	public void Ashi()
	{
		UISprite sp = GetComponent<UISprite>();
		sp.spriteName = "simeji_L_w00_96";
		sp.MakePixelPerfect();
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.down * 5.8f;
	}
	public void AshiAnimation()
	{
		StartCoroutine(CoAshiAnimation());
	}
	IEnumerator CoAshiAnimation()
	{
		UISprite sprite = GetComponent<UISprite>();
		sprite.spriteName = "simeji_L_w00_96";
		sprite.MakePixelPerfect();

		float sleep = 0.15f;
		// A random start delay of 0 to 0.15 s offsets each walker's cycle.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0, sleep));
		Transform tr = shimeji.transform.parent;
		string[] anims = { "simeji_L_w01_96", "simeji_L_w00_96", "simeji_L_w01_96", "simeji_L_w00_96" };
		int animidx = 3;
		int max = anims.Length;
		while (true)
		{
			yield return new WaitForSeconds(sleep);
			if (++animidx >= max) animidx = 0;
			sprite.spriteName = anims[animidx];
			sprite.MakePixelPerfect();
			// Frame 0 shifts right by 7.8 and frame 2 mirrors X and shifts left by 7.8, and both
			// raise shimeji's parent by 2. Odd frames return everything to centre, so the parent
			// bobs on each step.
			switch (animidx)
			{
				case 0:
					transform.localScale = Vector3.one;
					transform.localPosition = Vector3.right * 7.8f + Vector3.down * 5.8f;
					tr.localPosition = Vector3.up * 2f;
					break;
				case 2:
					transform.localScale = new Vector3(-1f, 1f, 1f);
					transform.localPosition = Vector3.left * 7.8f + Vector3.down * 5.8f;
					tr.localPosition = Vector3.up * 2f;
					break;
				default:
					transform.localScale = Vector3.one;
					transform.localPosition = Vector3.down * 5.8f;
					tr.localPosition = Vector3.zero;
					break;
			}
		}
	}
}
}
}
