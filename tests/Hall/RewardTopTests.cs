/*
 * Checks the daily login reward panel, the badge that follows server reward notices, and the
 * leaderboard with its prize table. Reward and Top build the pushed messages field by field. Each
 * test pushes data, builds and shows its UI, then checks rows, outgoing requests and visibility
 * after running frames.
 */
using com.game.poker.ddz.ui.top;
using com.priravo.game.ui;
using com.priravo.top.ui;
using com.priravo.uicomp;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Hall
{
    public class RewardTopTests
    {
        /// <summary>
        /// Lays out a reward in this order: id, user id, 0, short 100, day, day label, empty text,
        /// 0, score (day times 100), two longs, and whether it is already claimed.
        /// </summary>
        private static MessageWriter Reward(int id, int day, bool getted) =>
            new MessageWriter().WriteInt(id).WriteInt(GameDataCenter.getUserID()).WriteInt(0).WriteShort(100).WriteInt(day)
                .WriteString("第" + day + "天").WriteString("").WriteInt(0).WriteInt(day * 100).WriteLong(0).WriteLong(0).WriteBool(getted);

        [Fact]
        public void DailyRewardIsClaimedAndTheDynamicBadgeFollowsTheServer()
        {
            Hall.Enter();
            Hall.Push(440, new MessageWriter().WriteInt(3));
            Hall.Push(60, Reward(501, 1, true));
            Hall.Push(60, Reward(502, 2, false));
            // Waits until login info and both rewards are stored, since the panel fills its rows
            // when shown.
            App.Run(() => GameDataCenter.getLoginInfo() != null && com.priravo.game.reward.RewardDataCenter.instance.getArray().Length == 2);
            GameObject root = Hall.Root("hall");
            LoginRewardUI ui = Hall.Add<LoginRewardUI>("loginReward", root);
            VList list = Hall.List<LoginRewardItemShow>("list", ui.gameObject, "score");
            GameObject item = ui.transform.Find("listItem").gameObject;
            Hall.Set(item.GetComponent<LoginRewardItemShow>(), "btn", Hall.Add<Button>("btn", item));
            Hall.Set(item.GetComponent<LoginRewardItemShow>(), "lingStat", Hall.Add<Image>("ling", item));
            Hall.Set(item.GetComponent<LoginRewardItemShow>(), "lingSprites", new Sprite[2]);
            Hall.Set(ui, "list", list);
            UIDynamicReward badge = Hall.Add<UIDynamicReward>("badge", root);
            badge.showObj = Hall.Add<Image>("dot", root).gameObject;
            Hall.Show(root);

            LoginRewardItemShow[] rows = Hall.Rows<LoginRewardItemShow>(list);
            Assert.True(ui.gameObject.activeSelf);
            // The panel shows seven days with scores from 100 to 700, although only two rewards
            // were pushed.
            Assert.Equal(new[] { "100", "200", "300", "400", "500", "600", "700" }, rows.Select(r => Hall.Text(r, "score")));
            // Day 1 is already claimed, so its button is hidden. Day 2's button is shown so it can
            // be claimed, and day 3's is hidden.
            Assert.Equal(new[] { false, true, false }, rows.Take(3).Select(r => r.transform.Find("btn").gameObject.activeSelf));
            Assert.False(rows[3].transform.Find("btn").GetComponent<Button>().interactable);
            // Claiming day 2 sends 60 with its reward id 502 and then closes the panel.
            rows[1].onClick();
            Assert.Equal(502, Hall.Sent(60).ReadInt());
            Assert.True(App.Run(() => !ui.gameObject.activeSelf));

            Assert.False(badge.showObj.activeSelf);
            // Message 580 with ids 7 and 8 turns the badge on. After 582 with 7 it is still on ten
            // frames later, and an empty 584 turns it off.
            Hall.Push(580, new MessageWriter().WriteIntArray(new[] { 7, 8 }));
            Assert.True(App.Run(() => badge.showObj.activeSelf));
            Hall.Push(582, new MessageWriter().WriteInt(7));
            App.Run(null, 10);
            Assert.True(badge.showObj.activeSelf);
            Hall.Push(584, new MessageWriter());
            Assert.True(App.Run(() => !badge.showObj.activeSelf));
        }

        /// <summary>
        /// Lays out a leaderboard row in this order: user id, name, rank, board type 120, score.
        /// </summary>
        private static MessageWriter Top(int uid, string name, int rank, int score) =>
            new MessageWriter().WriteInt(uid).WriteString(name).WriteInt(rank).WriteShort(120).WriteInt(score);

        [Fact]
        public void LeaderboardAsksShowsRanksAndPrizes()
        {
            Hall.Enter();
            int me = GameDataCenter.getUserID();
            GameObject root = Hall.Root("hall");
            TopUI top = Hall.Add<TopUI>("top", root);
            Hall.Set(top, "topType", (short)120);
            VList list = Hall.List<TopItemShow>("list", top.gameObject, "top", "name", "score");
            Hall.Set(top, "topList", list);
            Hall.Set(top, "view", Hall.Add<RectTransform>("view", top.gameObject));
            TopItemShow mine = Hall.Add<TopItemShow>("mine", top.gameObject);
            foreach (string t in new[] { "top", "name", "score" }) Hall.Set(mine, t, Hall.Add<Text>(t, mine.gameObject));
            Hall.Set(top, "myTopItemShow", mine);
            Hall.Set(Hall.Add<MyTop>("myTop", root), "myTopItemShow", mine);
            TopRewardListUI prizes = Hall.Add<TopRewardListUI>("prizes", root);
            Hall.Set(prizes, "topType", (short)120);
            VList prizeList = Hall.List<TopRewardItemShow>("prizeList", prizes.gameObject, "top", "reward");
            Hall.Set(prizes, "list", prizeList);
            Hall.Set(prizes, "view", Hall.Add<RectTransform>("view", prizes.gameObject));
            Hall.Show(root);

            MessageReader ask = Hall.Sent(502);
            // Showing the board sends 502 with type 120 followed by 0 and 100, and sends 508 with
            // the type as an int.
            Assert.Equal(new[] { 120, 0, 100 }, new[] { ask.ReadShort(), ask.ReadInt(), ask.ReadInt() });
            Assert.Equal(120, Hall.Sent(508).ReadInt());
            // Ranks are pushed out of order (2, 1, 5), and the list orders rows by rank.
            Hall.Push(500, Top(9, "second", 2, 800));
            Hall.Push(500, Top(8, "first", 1, 900));
            Hall.Push(500, Top(me, "u1", 5, 100));
            // Each threshold ends a prize range that starts one after the previous threshold, so
            // 1, 3 and 10 become "1", "2-3" and "4-10".
            Hall.Push(504, new MessageWriter().WriteShort(120).WriteInt(10).WriteIntArray(new[] { 1, 3, 10 })
                .WriteIntArray(new[] { 50, 20, 5 }).WriteIntArray(new[] { 0, 0, 0 }));
            Assert.True(App.Run(() => list.transform.childCount == 3 && prizeList.transform.childCount == 3));
            Assert.Equal(new[] { "first", "second", "u1" }, Hall.Rows<TopItemShow>(list).Select(r => Hall.Text(r, "name")));
            Assert.Equal("5", Hall.Text(mine, "top"));
            // The first row's rank text is hidden.
            Assert.False(Hall.Rows<TopItemShow>(list)[0].transform.Find("top").gameObject.activeSelf);
            Assert.Equal(new[] { "1", "2-3", "4-10" }, Hall.Rows<TopRewardItemShow>(prizeList).Select(r => Hall.Text(r, "top")));

            // Message 506 for type 120 empties the list.
            Hall.Push(506, new MessageWriter().WriteInt(120));
            Assert.True(App.Run(() => list.transform.childCount == 0));
            // Hiding and showing the board again does not repeat the 502 request, so the server
            // sees it only once.
            top.gameObject.SetActive(false);
            top.gameObject.SetActive(true);
            App.Run(null, 20);
            Assert.Single(App.Servers.Game.Received, f => f.Code == 502);
        }
    }
}
