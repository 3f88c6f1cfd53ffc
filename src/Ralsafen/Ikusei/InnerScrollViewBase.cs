/*
 * Paged scroll view. Items are split across inner grids of InnerCount slots, each grid a child of
 * Grid that UICenterOnChild can centre on. The last page is filled out with inactive placeholder
 * items so every page has the same slot count. RightButton and LeftButton move the centred page by
 * one and ignore moves past either end.
 */
namespace Ralsafen.Ikusei
{
    using UnityEngine;
    using System.Linq;
    using System.Collections.Generic;

    public abstract class InnerScrollViewBase : ScrollViewBase {
        #region Inspector変数
        protected UICenterOnChild UICenter;
        [SerializeField]
        protected GameObject InnerGridPrefab;
        [SerializeField]
        protected int InnerCount;
        #endregion

        protected List<Transform> ScrollCenterChildren = new List<Transform>();

        private int Count;

        /// <summary>
        /// Takes ScrollView and Grid from this object's own components instead of through PreInit.
        /// </summary>
        internal override void InitScrollView(){
            ScrollView	= GetComponent<UIScrollView>();
            Grid		= ScrollView.GetComponentInChildren<UIGrid>();
		    UICenter = Grid.GetComponent<UICenterOnChild>();

			ScrollCenterChildren.Clear();
            var inner = CreateGrid();
            for (int i = 0; i < NumberOfItems; i++) {
                // With InnerCount 4 and 10 items, the pages hold 4, 4 and 2 items, and the loop
                // below adds 2 hidden fillers to the last page.
                if (Count >= InnerCount) {
                    inner.GetComponent<UIGrid>().Reposition();
                    inner = CreateGrid();
                }
                InitItem (i, inner);
                Count++;
            }

            while (Count < InnerCount) {
                GameObject obj = NGUITools.AddChild (inner, ItemPrefab); 
                NGUITools.SetActive (obj, false);
                Count++;
            }
            inner.GetComponent<UIGrid>().Reposition();
			PostInit ();
			UICenter.Recenter ();
        }

        protected virtual GameObject CreateGrid(){
            // Resets the per-page counter that InitScrollView compares with InnerCount.
            Count = 0;
            var inner = NGUITools.AddChild(Grid.gameObject, InnerGridPrefab);
            ScrollCenterChildren.Add (inner.transform);
            return inner;
        }

        protected virtual void ScrollTo(int diff){

			// The target index is relative to the page currently centred; out-of-range targets do
			// nothing.
			int index = diff + ScrollCenterChildren.IndexOf(UICenter.centeredObject.transform);
            if (0 <= index && index < ScrollCenterChildren.Count()) {
                UICenter.CenterOn(ScrollCenterChildren[index],false);
            }
        }

        public void RightButton(){
            ScrollTo(1);
        }

        public void LeftButton(){
            ScrollTo(-1);
        }
    }
}
