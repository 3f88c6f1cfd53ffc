/*
 * Dialog list that only scrolls when there are more than four items. With four or fewer, it hides
 * child 2 of the info panel and adds no drag handlers. PostInit then turns off the panel's
 * clipping, removes the UIScrollView component and centres the grid.
 */
namespace Ralsafen.Ikusei
{
    using UnityEngine;

    public abstract class ViewBase : DialogViewBase {
        private bool IsScroll { get { return NumberOfItems > 4; } }
        /// <summary>
        /// The first PostInit does a full base reset; later rebuilds from UpdateItems only
        /// reposition, keeping the current scroll position.
        /// </summary>
        protected bool init = true;

        protected override void AddDragScrollView(GameObject go){
            if(IsScroll)base.AddDragScrollView (go);
        }
        protected override void PreInit(){
            base.PreInit();
            if (IsScroll) return;
            var info = transform.GetChild (1);
            info.GetChild(2).gameObject.SetActive(false);
        }
        protected override void PostInit(){
            if (IsScroll) {
                if (init) {
                    init = false;
                    base.PostInit ();
                } else {
                    Grid.Reposition();
                    ScrollView.UpdatePosition();
                }
            }else{
                if (ScrollView != null) {
                    ScrollView.transform.localPosition = Vector3.zero;
                    ScrollView.GetComponent<UIPanel> ().clipOffset = Vector2.zero;
                    ScrollView.GetComponent<UIPanel> ().clipping = UIDrawCall.Clipping.None;
                    // Removes only the UIScrollView component; the panel remains with clipping
                    // turned off.
                    Destroy (ScrollView);
                }
                Grid.pivot = UIWidget.Pivot.Center;
                Grid.Reposition();
            }
        }
    }
}
