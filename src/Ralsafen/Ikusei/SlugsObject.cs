/*
 * Simulates slugs that appear while the game is closed and eat shimeji, then live on screen and
 * keep eating until the player taps them away. ShowSlugs first runs ProcessingSlugs: Appearance
 * adds slugs based on the time since the saved quit timestamp, ids are renumbered, and Eat replays
 * every meal due up to now. It then saves, marks IsProcessed and stores the current time as the
 * new quit time. Finally it spawns one object per slug, and each object's CoCountTime eats shimeji
 * objects in real time. Pressing or dragging over a slug runs CoCollect, which shows what it ate
 * and deletes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Ralsafen.Ikusei
{
    public class SlugsObject : ShimejiObject
    {
        /// <summary>
        /// Upper limit on how many slugs can exist at once.
        /// </summary>
        const int max = 3;
        /// <summary>
        /// Set only in ShowSlugs; it keeps QuitSave from overwriting the quit time before offline
        /// slugs are processed.
        /// </summary>
        public static bool IsProcessed = false;

        public static void QuitSave()
        {
            // Before processing the stored time must survive, or the offline time since the last
            // session would be lost.
            if (!IsProcessed) return;
            // Written with DateTime.ToString and read back with DateTime.Parse, so both rely on
            // the same current culture.
            PlayerPrefs.SetString("quit", DateTime.Now.ToString());
            PlayerPrefs.Save();
        }

        /// <summary>
        /// なめくじ出現と食事開始
        /// </summary>
        public static void ProcessingSlugs()
        {
            // Appearance runs before renumbering so new slugs also get ids 1 to Count.
            Appearance();
            for (int i = 0; i < Data.Model.User.Ikusei.Instance.Slugs.Count; i++)
            {
                Data.Model.User.Ikusei.Instance.Slugs[i].id = i + 1;
            }
            Eat();
        }

        private static void Appearance()
        {
            // Without a saved time the default is now, so no time has passed and no slugs appear.
            var quit = PlayerPrefs.GetString("quit", DateTime.Now.ToString());
            Debug.Log("ログアウト時間" + quit);

            // なめくじが無い場合、なめくじを出現させる
            int slugQty = Data.Model.User.Ikusei.Instance.Slugs.Count;
            Debug.LogFormat("現在のなめくじは、{0} 匹", slugQty);

            // なめくじが3匹未満のとき
            if (slugQty < max)
            {
                var end = System.DateTime.Parse(quit);
                // Clamped to 0 so a clock set backwards cannot give negative elapsed time.
                var sec = Math.Max(0, (int)(System.DateTime.Now - end).TotalSeconds);

                // 経過時間
                var hour = sec / DebugScript.SlugsSec;

                // なめくじの出現数
                int n = Math.Min(hour / 8, (max - slugQty));
                Debug.LogFormat("{0}時間経過なので、{1}匹出現する", hour, n);
                for (int i = 1; i <= n; i++)
                {
                    _Appearance(end, i);
                }
            }
        }

        /// <summary>
        /// The slug is added to the saved list before its first meal time is set.
        /// </summary>
        private static void _Appearance(DateTime quit, int i)
        {
            var slugs = new Data.Model.User.Slugs();
            Data.Model.User.Ikusei.Instance.Slugs.Add(slugs);

            // 8時間置き
            slugs.Next_Eat_date = quit.AddSeconds(DebugScript.SlugsSec * (int)((8 * i) + 0.5f));
            Debug.LogFormat("なめくじ出現。次回お食事時間は、{0}", slugs.Next_Eat_date);
        }

        private static void Eat()
        {
            // Works on a copy, so removing finished slugs here leaves the saved list intact.
            List<Data.Model.User.Slugs> list = Data.Model.User.Ikusei.Instance.Slugs.ToList();
            // Meals are replayed in time order by always taking the slug with the earliest
            // Next_Eat_date.
            list.Sort((a, b) => DateTime.Compare(a.Next_Eat_date, b.Next_Eat_date));
            while (list.Any())
            {
                var slugs = list.First();
                Debug.LogFormat("ID{0}：お食事開始 {1}", slugs.id, slugs.Next_Eat_date);

                // True means the slug ate or was moved to a later time, so the list is sorted
                // again and the earliest slug is tried next; false drops it from the replay.
                if (_Eat(slugs))
                {
                    // 次のお食事時間でソートする
                    list.Sort((a, b) => DateTime.Compare(a.Next_Eat_date, b.Next_Eat_date));

                    // デバッグ
                    foreach (var slugs2 in list)
                    {
                        Debug.LogFormat("ソート後＊＊＊ID{0}：お食事 {1}", slugs2.id, slugs2.Next_Eat_date);
                    }
                    continue;
                }
                Debug.LogFormat("ID{0}：お食事終了", slugs.id);
                list.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns true when the slug ate or its meal was pushed back to a growth completion time,
        /// and false when it is not yet due or can find nothing to eat.
        /// </summary>
        private static bool _Eat(Data.Model.User.Slugs slugs)
        {
            // 現在よりも後ならご飯じゃない
            if (DateTime.Now < slugs.Next_Eat_date)
            {
                Debug.Log("まだ食べる時間じゃない");
                return false;
            }

            var ate = false;

            // A coin flip (0 or 1) decides whether roaming shimeji or grown area shimeji are tried
            // first; the other source is the fallback.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                if (SlugsObject.EatFromShimeji(slugs))
                {
                    ate = true;
                }
                else if (SlugsObject.EatFromArea(slugs))
                {
                    ate = true;
                }
            }
            else
            {
                if (SlugsObject.EatFromArea(slugs))
                {
                    ate = true;
                }
                else if (SlugsObject.EatFromShimeji(slugs))
                {
                    ate = true;
                }
            }

            if (ate)
            {
                // The next meal comes one SlugsSec after the scheduled one, not after now, so a
                // long absence replays several meals.
                slugs.Next_Eat_date = slugs.Next_Eat_date.AddSeconds(DebugScript.SlugsSec);
                return true;
            }
            else
            {
                Debug.Log("食べるしめじが居ない");
                // With nothing to eat, the slug waits for the area that finishes growing first.
                var growingAreas = Data.Model.User.Ikusei.Instance._area.Where(a => a.OccurrenceQty > 0).ToList();
                if (growingAreas.Any())
                {
                    growingAreas.Sort((x, y) => DateTime.Compare(x.StartTime.AddSeconds(x.CompletionSeconds), y.StartTime.AddSeconds(y.CompletionSeconds)));
                    var target = growingAreas.First();
                    DateTime date = target.StartTime.AddSeconds(target.CompletionSeconds);
                    Debug.LogFormat("食事：{0}, 成長完了{1}, {2}", slugs.Next_Eat_date, date, slugs.Next_Eat_date < date);
                    // Only a later completion time moves the meal; e.g. a meal due at 10:00 and
                    // growth finishing at 12:00 moves the meal to 12:00, and the replay stops
                    // there if 12:00 is still ahead.
                    if (slugs.Next_Eat_date < date)
                    {
                        slugs.Next_Eat_date = date;
                        Debug.Log("成長完了する時間になったらまた食事を開始する");
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool EatFromShimeji(Data.Model.User.Slugs slugs)
        {
            // Sorting by fresh Guids shuffles the list, so a random roaming shimeji is eaten.
            var list = Data.Model.User.Ikusei.Instance.Shimeji.OrderBy(s => Guid.NewGuid()).ToList();
            if (list.Any())
            {
                int id = list.First();
                SlugsObject.AddEaten(slugs, id);
                Data.Model.User.Ikusei.Instance.Shimeji.Remove(id);
                Debug.LogFormat("ID{0}：うろうろしているしめじ({1})を食べる", slugs.id, id);
                return true;
            }
            return false;
        }

        private static bool EatFromArea(Data.Model.User.Slugs slugs)
        {
            // Shuffled producing areas are checked, and the first one already grown by the meal
            // time loses one shimeji.
            var list = Data.Model.User.Ikusei.Instance._area.Where(a => a.OccurrenceQty > 0).OrderBy(s => Guid.NewGuid()).ToList();
            foreach (var area in list)
            {
                DateTime date = area.StartTime.AddSeconds(area.CompletionSeconds);
                Debug.LogFormat("食事：{0}, 成長完了{1}, {2}", slugs.Next_Eat_date, date, slugs.Next_Eat_date >= date);
                if (slugs.Next_Eat_date >= date)
                {
                    // The eaten shimeji's id comes from KinshoObject.ShimejiType for that area.
                    var shimejiId = KinshoObject.ShimejiType(area);
                    SlugsObject.AddEaten(slugs, shimejiId);
                    Debug.Log("pre : " + area.OccurrenceQty.ToString());
                    area.OccurrenceQty--;
                    Debug.Log("next : " + area.OccurrenceQty.ToString());
                    Debug.LogFormat("ID{0}：エリア{1}の菌床{2}成長後のしめじ({3})を食べる。菌床に残り{4}匹", slugs.id, area.Id + 1, area.KinshoId + 1, shimejiId, area.OccurrenceQty);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps one tally entry per shimeji id: the first meal of an id adds it with Qty 1 and
        /// later meals increment it. The sound also plays during the offline replay.
        /// </summary>
        private static void AddEaten(Data.Model.User.Slugs slugs, int id)
        {
            MonoSingleton<SEManager>.instance.Play(SEType.shrink1);
            var have = slugs.Shimeji.Where(a => a.Id == id);
            if (have.Any())
            {
                have.First().Qty++;
            }
            else
            {
                var n = new Data.Model.User.Have();
                n.Id = id;
                n.Qty = 1;
                slugs.Shimeji.Add(n);
            }
        }

        /// <summary>
        /// 現在存在するなめくじを表示する
        /// </summary>
        public static void ShowSlugs()
        {
            // 退治されたなめくじ、新しく出現したなめくじを加味する
            ProcessingSlugs();

            // Saves the replay result, then records now as the quit time so the next launch
            // measures from this point.
            Data.Model.User.Ikusei.Save();
            IsProcessed = true;
            QuitSave();

            foreach (var data in Data.Model.User.Ikusei.Instance.Slugs)
            {
                // なめくじ
                var pos = UnityEngine.Random.Range(-250.0f, 300.0f);
                // The random spawn is between -250 and 300 vertically and between -180 and 180
                // horizontally.
                var pos2 = UnityEngine.Random.Range(-180.0f, 180.0f);
                var slugs = NGUITools.AddChild(SingletonMonoBehaviour<IkuseiControl>.Instance.ObjCharacters, SingletonMonoBehaviour<IkuseiControl>.Instance.SlugsPrefab);
                var slugsObj = slugs.GetComponent<SlugsObject>();
                slugs.transform.localPosition = Vector3.up * pos + Vector3.right * pos2;
                slugsObj.Slugs = data;
                slugsObj.sprite = slugsObj.GetComponent<UISprite>();
                // A high depth draws slugs above other widgets.
                slugsObj.sprite.depth = 990;
                // The object's own id stays -1; the slug's number lives in the Slugs data.
                slugsObj.id = -1;

                // 移動停止
                var tweenPos = TweenPosition.Begin(slugs, 0.01f, slugs.transform.localPosition);
                tweenPos.onFinished = new List<EventDelegate>() { new EventDelegate(slugsObj, "OnMoveStart") };
                // Live eating starts only after Slugs is assigned, because CoCountTime reads it.
                slugsObj.CountTime();
            }
        }

        /// <summary>
        /// Plays a sound and, if the slug ate anything, shows a dialog with a 4-column table of the
        /// eaten shimeji. It then removes the slug's data, saves and destroys the object.
        /// </summary>
        protected override IEnumerator CoCollect()
        {
            Debug.Log("退治する");

            MonoSingleton<SEManager>.instance.Play(SEType.tickle1);

            if (Slugs.Shimeji.Any())
            {
                string title = "なめくじはしめじを\n食べてしまっていたようです!";
                GameObject msg = DialogControl.CreateWindow(title, ButtonType.OK, null, string.Empty);
                var obj = NGUITools.AddChild(msg);
                var table = obj.AddComponent<UITable>();
                table.pivot = UIWidget.Pivot.Center;
                table.columns = 4;
                foreach (var have in Slugs.Shimeji)
                {
                    float scale = 1.0f / 4.0f;
                    var name = Zukan.SpriteName(have.Id);
                    var window = NGUITools.AddChild(obj, SingletonMonoBehaviour<IkuseiControl>.Instance.SlugsWindowPrefab);
                    var sprite = window.GetComponent<UISprite>();
                    sprite.name = name;
                    sprite.spriteName = name;
                    sprite.MakePixelPerfect();

                    var effect = window.GetComponentInChildren<EnokiEffect>();
                    // Id 20 gets the enoki effect, ids 21 to 23 hide the effect, and every other
                    // id gets the legs effect.
                    switch (have.Id)
                    {
                        case 20:
                            {
                                // えのきだけだったら、えのきのエフェクト
                                effect.Enoki();
                                break;
                            }

                        case 21:
                        case 22:
                        case 23:
                            {
                                // 金しめじ系は消す
                                effect.gameObject.SetActive(false);
                                break;
                            }

                        default:
                            {
                                // それ以外は足が生えるエフェクト
                                effect.Ashi();
                                break;
                            }
                    }

                    var label = window.GetComponentInChildren<UILabel>();
                    label.text = string.Format("x{0}", have.Qty);

                    // rect
                    var w = sprite.GetComponent<UIRect>();
                    var t = w.transform.localPosition;
                    // SetRect also moves the widget, so the saved position is restored after
                    // shrinking it to a quarter.
                    w.SetRect(0, 0, sprite.width * scale, sprite.height * scale);
                    w.transform.localPosition = t;

                    var sprite2 = effect.GetComponent<UISprite>();
                    var w2 = sprite2.GetComponent<UIRect>();
                    // The effect's position is scaled by a quarter and shifted by half of the
                    // already quartered sprite size; e.g. a 200x160 sprite becomes 50x40, which
                    // gives an offset of (-25, -20).
                    var t2 = w2.transform.localPosition * scale + new Vector3(-sprite.width / 2, -sprite.height / 2, 0);
                    w2.SetRect(0, 0, sprite2.width * scale, sprite2.height * scale);
                    w2.transform.localPosition = t2;

                }

                // Waiting a frame lets the new children settle before the table lays them out.
                yield return null;
                table.Reposition();
            }
            Data.Model.User.Ikusei.Instance.Slugs.Remove(Slugs);
            Data.Model.User.Ikusei.Save();
            yield return null;

            UnityEngine.Object.Destroy(this.gameObject);
        }

        /// <summary>
        /// NGUI calls this on both press and release; CollectShimeji's IsTouched guard keeps a
        /// second coroutine from starting.
        /// </summary>
        void OnPress(bool isDown)
        {
            CollectShimeji();
        }

        void OnDragOver(GameObject draggedObject)
        {
            CollectShimeji();
        }

        public override void CollectShimeji()
        {
            // Only the first touch or drag counts, so the slug is collected once.
            if (IsTouched)
                return;

            IsTouched = true;

            // 退治する
            StartCoroutine(CoCollect());
        }

        void Update()
        {
        }

        /// <summary>
        /// The saved slug this object shows; ShowSlugs assigns it before CountTime.
        /// </summary>
        private Data.Model.User.Slugs Slugs;

        public void CountTime()
        {
            StartCoroutine(CoCountTime());
        }

        private IEnumerator CoCountTime()
        {
            while (true)
            {
                // When due, the slug tries to eat a shimeji on screen. On success it waits 2
                // seconds to match the move tween, makes itself tappable again, then waits
                // SlugsSec. If nothing is there it retries in 60 seconds.
                if (DateTime.Now >= Slugs.Next_Eat_date)
                {
                    Debug.LogFormat("ID{0}：お食事開始 {1}", Slugs.id, Slugs.Next_Eat_date);
                    if (EatFromShimejiObject(this))
                    {
                        yield return new WaitForSeconds(2);
                        GetComponent<BoxCollider>().enabled = true;
                        yield return new WaitForSeconds(DebugScript.SlugsSec);
                        continue;
                    }
                    else
                    {
                        yield return new WaitForSeconds(60);
                    }
                }
                else
                {
                    // Waits until the meal time, at least 1 second; e.g. 90.7 seconds left gives a
                    // 90-second wait.
                    int next = Math.Max(1, (int)(Slugs.Next_Eat_date - System.DateTime.Now).TotalSeconds);
                    Debug.Log("まだ食べる時間じゃない next : " + next.ToString());
                    yield return new WaitForSeconds(next);
                }
            }
        }

        /// <summary>
        /// Eats the first tappable shimeji object under IkuseiControl and returns false if none is
        /// found.
        /// </summary>
        private static bool EatFromShimejiObject(SlugsObject sobj)
        {
            var slugs = sobj.Slugs;
            var sobjs = SingletonMonoBehaviour<IkuseiControl>.Instance.GetComponentsInChildren<ShimejiObject>();

            foreach (var a in sobjs)
            {
                // なめくじは反応しない
                if (a.GetComponent<SlugsObject>() != null)
                    continue;

                var collider = a.sprite.GetComponent<BoxCollider>();
                // A disabled collider marks a shimeji already being eaten, so two slugs cannot
                // take the same one.
                if (!collider.enabled)
                    continue;

                // Both colliders are turned off during the 2-second move so neither the target nor
                // the slug can be tapped meanwhile.
                collider.enabled = false;
                sobj.GetComponent<BoxCollider>().enabled = false;

                // The data is updated and saved right away, while the target object is destroyed
                // only when the tween ends.
                Data.Model.User.Ikusei.Instance.Shimeji.Remove(a.id);
                SlugsObject.AddEaten(slugs, a.id);
                Data.Model.User.Ikusei.Save();
                Debug.LogFormat("ID{0}：うろうろしているしめじ({1})を食べる", slugs.id, a.id);

                // 移動停止
                float duration = 2.0f;
                TweenPosition.Begin(sobj.gameObject, duration, a.transform.localPosition);
                Destroy(a.gameObject, duration);

                // Advanced from the previous meal time, matching the offline replay, not from now.
                slugs.Next_Eat_date = slugs.Next_Eat_date.AddSeconds(DebugScript.SlugsSec);
                MonoSingleton<SEManager>.instance.Play(SEType.shrink1);
                return true;
            }
            return false;
        }
    }
}
