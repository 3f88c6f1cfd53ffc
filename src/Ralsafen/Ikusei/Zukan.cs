/*
 * Shows the Shimeji master entries as horizontally paged grid cells, each page Aspect × 960 wide.
 * A separate drag-only scroll view takes the swipes, and Parallax copies its clamped offset onto
 * this panel's clip offset and position so the visible grid follows it. Entries the user has not
 * found are drawn black and cannot be selected; selecting a found entry opens a detail window
 * built from the master data and the user's record.
 */
using System.Linq;
using Ralsafen.Data.Model.User;
using Ralsafen.Data.Model.Master;
using UnityEngine;
using System.Collections;

namespace Ralsafen.Ikusei
{
public class Zukan : InnerScrollViewBase
{
	private int max;
	[SerializeField] internal UIScrollView DragOnlyScrollView;
	private Coroutine BgScrollCo;
	[SerializeField] private Texture BG;
	[SerializeField] GameObject DetailWindow;

	private IEnumerator Start()
	{
		// max is the offset of the last page: 25 items at 6 per page give 25/6 = 4 pages past the
		// first, and 24 items give 4 − 1 = 3; at a page width of 540 that is 2160 or 1620.
		max = (NumberOfItems / InnerCount - (NumberOfItems % InnerCount == 0 ? 1 : 0)) * (int)(ScreenSize.Aspect * 960f);
		DragOnlyScrollView.onMomentumMove = ScrollMove;
		DragOnlyScrollView.onDragStarted = ScrollStart;
		DragOnlyScrollView.onStoppedMoving = ScrollStop;

		GetComponentInChildren<UIGrid>().cellWidth = (int)(ScreenSize.Aspect * 960f);
		GetComponent<UIPanel>().SetRect(0,0,(int)(ScreenSize.Aspect * 960f), 960f);
		DragOnlyScrollView.GetComponentInChildren<UIGrid>().cellWidth = (int)(ScreenSize.Aspect * 960f);
		DragOnlyScrollView.GetComponent<UIPanel>().SetRect(0,0,(int)(ScreenSize.Aspect * 960f), 960f);

		InitScrollView();
		yield return null;
	}

	public void ModoruButton(){
		ScheneSwitcher.LoadScene("ikusei", false);
	}

	protected override int NumberOfItems
	{
		get { return Ralsafen.Data.Model.Master.Shimeji.Data.Count; }
	}

	protected override void InitScrollItemAtIndex(Transform t, int i)
	{
		//アスペクト比を調整
		t.localScale = new Vector3(1/(ScreenSize.Aspect*960f/540), 1, 1);

		string num = string.Format("{0:D2}", i+1);
		UISprite icon = t.FindChild("shimeji/Icon").GetComponent<UISprite>();
		icon.spriteName = SpriteName(i+1);
		icon.MakePixelPerfect();
		EnokiEffect ee = t.GetComponentInChildren<EnokiEffect>();
		ee.Animation(i + 1);
		t.GetComponentInChildren<UILabel>().text = "NO." + num;

		var data = Ralsafen.Data.Model.Master.Shimeji.Data[i];
		// An entry counts as found when the user's Zukan has a record with the same Id; for
		// unfound entries the collider is switched off, so OnSelect cannot fire for them.
		var shimeji = Ralsafen.Data.Model.User.Ikusei.Instance.Zukan.Where(o => o.Id == data.id);
		if (shimeji.Any() == false)
		{
			icon.color = Color.black;
			ee.GetComponent<UISprite>().color = Color.black;
			t.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public static string SpriteName(int id)
	{
		// Ids 20 to 23 get an extra "_01": 21 gives simeji_21_01, 5 gives simeji_05.
		string spriteName = "simeji_" + string.Format("{0:D2}", id);
		switch (id)
		{
			case 20: case 21: case 22: case 23:
				return spriteName + "_01";
			default:
				return spriteName;
		}
	}

	protected override void OnSelect(Transform t)
	{
		int index = t.GetComponent<ItemObject>().index;
		Ralsafen.Data.Model.Master.Shimeji data = Ralsafen.Data.Model.Master.Shimeji.Data[index];

		GameObject dialogRoot = SingletonMonoBehaviour<DialogControl>.Instance.gameObject;
		// The cell's first child is cloned into the window's second child and pivoted right, and
		// its own child is moved by half the sprite size to follow the new pivot.
		GameObject wnd = NGUITools.AddChild(dialogRoot, DetailWindow);
		GameObject center = wnd.transform.GetChild(1).gameObject;
		GameObject icon = NGUITools.AddChild(center, t.GetChild(0).gameObject);
		UISprite uis = icon.transform.GetChild(0).GetComponent<UISprite>();
		uis.pivot = UIWidget.Pivot.Right;
		uis.transform.localPosition = new Vector3(-72f, 74, 0);
		uis.transform.GetChild(0).localPosition += new Vector3(-uis.width / 2, -uis.height / 2, 0f);

		Transform t2 = center.transform;
		t2.FindChild("Title").GetComponent<UILabel>().text = data.name;
		t2.FindChild("Description").GetComponent<UILabel>().text = data.description;
		// Without a record, the current date and a total of 0 are shown.
		System.DateTime ft = System.DateTime.Now;
		int total = 0;
		var shimeji = Ralsafen.Data.Model.User.Ikusei.Instance.Zukan.Where(o => o.Id == data.id);
		if (shimeji.Any())
		{
			ft = shimeji.First().FirstHarvestDate;
			total = shimeji.First().Total;
		}

		t2.FindChild("RightText").GetComponent<UILabel>().text = "好き:"+ data.like + "\n嫌い:"+ data.dislike +"\n発見日:\n" + ft.ToString("yyyy.MM.dd") + "\n収穫数:\n" + total + "個";
	}

	protected override GameObject CreateGrid(){
		// A centering widget is added to the drag-only view before the base grid is built; the
		// grid is stretched by Aspect × 960 / 540, which InitScrollItemAtIndex undoes for each
		// item.
		CreateWidget(DragOnlyScrollView.transform.GetChild (0).gameObject);
		GameObject grid = base.CreateGrid ();
		grid.transform.localScale = new Vector3(ScreenSize.Aspect * 960f/540, 1, 1);
		return grid.transform.GetChild(0).gameObject;
	}

	protected override void AddDragScrollView (GameObject go)
	{
		UIDragScrollView udsv = go.AddComponent<UIDragScrollView>();
		udsv.scrollView = DragOnlyScrollView;
	}

	protected override void PostInit ()
	{
		base.PostInit ();
		UIGrid grid = DragOnlyScrollView.GetComponentInChildren<UIGrid>();
		UICenterOnChild coc = grid.GetComponent<UICenterOnChild>();
		grid.Reposition ();
		DragOnlyScrollView.SetDragAmount (0, 0, false);
		DragOnlyScrollView.ResetPosition ();

		coc.Recenter ();

		// The first and last centered children get the BG texture, and the last is mirrored
		// horizontally while its child is flipped back.
		var first = ScrollCenterChildren.First();
		first.GetComponent<UITexture>().mainTexture = BG;
		var last = ScrollCenterChildren.Last();
		last.GetComponent<UITexture>().mainTexture = BG;
		last.localScale = new Vector3(last.localScale.x * -1, 1, 1);
		last.GetChild(0).localScale = new Vector3(-1, 1, 1);
	}

	UIWidget CreateWidget(GameObject parent)
	{
		UIGrid grid = GetComponentInChildren<UIGrid>();
		UIWidget widget = NGUITools.AddWidget<UIWidget>(parent);
		widget.pivot = UIWidget.Pivot.Center;
		widget.width = (int)grid.cellWidth;
		widget.height = (int)grid.cellHeight;
		return widget;
	}

	protected override void ScrollTo (int diff)
	{
		UIGrid grid = DragOnlyScrollView.GetComponentInChildren<UIGrid>();
		UICenterOnChild coc = grid.GetComponent<UICenterOnChild>();
		// Moves diff pages from the centered child; targets outside the children are ignored, and
		// ScrollTo(0) re-centres on the current one.
		int next = diff + coc.centeredObject.transform.GetSiblingIndex ();
		if(next >= 0 && next < ScrollCenterChildren.Count()){
			UICenter.CenterOn(ScrollCenterChildren[next]);
			coc.CenterOn(grid.GetChild (next), false);
		}
	}

	void ScrollStart ()
	{
		// During a drag CoBgScroll runs Parallax every frame; when motion stops, the coroutine
		// ends and the view re-centres, and momentum moves update the parallax only while no drag
		// coroutine runs.
		if (BgScrollCo == null) {
			BgScrollCo = StartCoroutine (CoBgScroll ());
		}
	}

	void ScrollStop ()
	{
		if (BgScrollCo != null) {
			StopCoroutine (BgScrollCo);
			BgScrollCo = null;
			ScrollTo (0);
		}
		Parallax ();
	}

	void ScrollMove ()
	{
		if (BgScrollCo == null) {
			Parallax ();
		}
	}

	void Parallax()
	{
		// Clamped to [0, max] so the panel never moves before the first page or past the last.
		float x = -DragOnlyScrollView.transform.localPosition.x;
		if (x < 0) {
			x = 0;
		} else if(x > max) {
			x = max;
		}
		
		GetComponent<UIPanel> ().clipOffset = Vector2.right * x;
		transform.localPosition = Vector3.left * x;
	}
	
	IEnumerator CoBgScroll ()
	{
		while (true) {
			Parallax ();
			yield return null;
		}
	}
}
}
