/*
 * Base for NGUI list views. InitScrollView runs PreInit to find the scroll view and grid, builds
 * NumberOfItems items from ItemPrefab, and PostInit repositions the grid and resets scrolling.
 * Each item gets its index, a drag handler and a click callback that passes its Transform to
 * OnSelect; subclasses fill in the content in InitScrollItemAtIndex. UpdateItems rebuilds the
 * whole list.
 */
namespace Ralsafen.Ikusei
{
    using UnityEngine;
    using System.Collections;
    using System.Collections.Generic;

    public abstract class ScrollViewBase : MonoBehaviour {
        #region Inspector変数
        protected UIScrollView	ScrollView;
        protected UIGrid		Grid;

        [SerializeField]
		protected GameObject ItemPrefab;
		protected abstract int NumberOfItems { get; }
        #endregion
		protected abstract void OnSelect (Transform t);
		protected abstract void InitScrollItemAtIndex(Transform t,int i);

        internal virtual void InitScrollView(){
			PreInit();
			for (int i = 0; i < NumberOfItems; i++) {
				InitItem (i, Grid.gameObject);
			}
			PostInit();
        }

		protected virtual void InitItem(int i,GameObject parent){
			GameObject obj = NGUITools.AddChild(parent, ItemPrefab); 
			AddDragScrollView (obj);

			var item = obj.transform;
			item.name = "Item " + i.ToString();
			item.GetComponent<ItemObject>().index = i;

			// EventDelegate binds OnSelect by name, so renaming it or changing its single
			// Transform parameter breaks clicks.
			var callback = new EventDelegate(this, "OnSelect");
			var callbacks = new List<EventDelegate>{callback};
			callback.parameters[0].obj = item;

			item.GetComponent<UIButton>().onClick = callbacks;
			InitScrollItemAtIndex(item,i);
		}
		protected virtual void PreInit(){
			var info = transform.GetChild (1);
			// Expects the scroll view at child 1 of child 1; Grid is left unset when none is
			// found.
			ScrollView = info.GetChild (1).GetComponent<UIScrollView> ();
			if(ScrollView != null) Grid = ScrollView.GetComponentInChildren<UIGrid>();
		}
		protected virtual void PostInit(){
            Grid.Reposition();
            ScrollView.SetDragAmount (0, 0, false);
            ScrollView.ResetPosition();
		}
		protected virtual void AddDragScrollView(GameObject go){
			UIDragScrollView dragView = go.AddComponent<UIDragScrollView>();
			dragView.scrollView = ScrollView;
		}

		
		protected virtual void UpdateItems(){
			StartCoroutine (CoUpdateItems ());
		}
		IEnumerator CoUpdateItems(){
			// Destroy takes effect at the end of the frame, so the coroutine waits one frame
			// before rebuilding; this keeps old items out of Grid.Reposition.
			foreach (Transform child in Grid.transform) {
				Destroy(child.gameObject);
			}
			yield return null;
			InitScrollView();
		}
	}
}
