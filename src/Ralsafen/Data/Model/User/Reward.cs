/*
 * Saved record of when each reward id was last claimed, loaded on first use through FileManager
 * under the reward key. IsGot tells whether an id was claimed on the current calendar day; SaveGot
 * stamps the current time and saves at once.
 */
namespace Ralsafen.Data.Model.User
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Reward
        {
            const string key_reward = "reward";
            /// <summary>
            /// Holds the full claim time; IsGot drops the time of day through a short-date round
            /// trip.
            /// </summary>
            Dictionary<int, DateTime> Got = new Dictionary<int, DateTime>();
            static Reward _reward = null;
            public static Reward Instance
            {
                get
                {
                    if (_reward == null)
                    {
                        _reward = Load();
                        if (_reward == null)
                        {
                            _reward = new Reward();
                        }
                    }
                    return _reward;
                }
            }

            static Reward Load()
            {
                return FileManager.Load<Reward>(key_reward);
            }

            static void Save()
            {
                // Goes through Instance, so the singleton is loaded or created first if needed.
                FileManager.Save(key_reward, Instance);
            }
            

            /// <summary>
            /// A claim yesterday at 23:59 gives false today, a claim today at 00:01 gives true, and
            /// an unknown id gives false.
            /// </summary>
            public bool IsGot(int id)
            {
                if (Got.ContainsKey(id))
                {
                    var prev = Got[id].ToShortDateString();
                    var now = DateTime.Now.ToShortDateString();
                    var prev_date = DateTime.Parse(prev);
                    var now_date = DateTime.Parse(now);

                    return (prev_date >= now_date);
                }
                return false;
            }
            public void SaveGot(int id)
            {
                var now = DateTime.Now;
                if (Got.ContainsKey(id))
                {
                    Got[id] = now;
                }
                else
                {
                    Got.Add(id, now);
                }
                Save();
            }
        }


    }
