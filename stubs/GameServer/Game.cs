// Stands in for the game server's logic: the lucky-wheel offer and the seven-day activity, kept in memory per player.
using System;
using System.Collections.Generic;
using TalviNia;

namespace GameServer
{
    /// <summary>
    /// 0017 wheel offer (1017), 0018 wheel stopped (1018), 0021 seven days (1021), 0022 seven-day
    /// claim (1022); any other command gets resultcode -1.
    /// </summary>
    public class Game
    {
        public const int Slices = 8;
        public const int SilverPrice = 20000;
        public const int GoldPrice = 20;
        public const int SilverDraws = 2; // paid draws a day at the silver price, gold after them

        /// <summary>
        /// Seven-day rewards, day 1 to 7: {shop item id (table 123), count}.
        /// </summary>
        public static readonly int[][] SevenDayRewards =
        {
            new[] { 1, 1 },  // 金币100
            new[] { 14, 2 }, // 小体力瓶
            new[] { 2, 1 },  // 晶钻10
            new[] { 6, 1 },  // 锤子
            new[] { 16, 1 }, // 金币500
            new[] { 10, 1 }, // 随机礼包
            new[] { 45, 1 }, // 幸运时装
        };

        private class Player
        {
            public DateTime DrawDay;
            public int DrawsToday;
            public int PendingSlice; // offered by 0017, granted when 0018 says the wheel stopped

            public DateTime LoginDay;
            public int LoginDays;
            public bool[] Claimed = new bool[8]; // by day 1..7
        }

        private readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        private readonly Random random = new Random();
        private readonly object lockObj = new object();

        public ServerResponse Answer(PlayerRequest request)
        {
            string cmd = request.cmdid ?? string.Empty;
            ServerResponse response = new ServerResponse();
            response.cmdid = ResponseId(cmd);
            response.resultcode = 0;
            DateTime now = DateTime.Now;
            lock (lockObj)
            {
                Player player;
                string id = request.playerid ?? string.Empty;
                if (!players.TryGetValue(id, out player))
                {
                    player = new Player();
                    players[id] = player;
                }
                switch (cmd)
                {
                    case "0017":
                        response.lotteryInfo = Offer(player, now);
                        break;
                    case "0018":
                        if (request.lotteryReqType != 1 || player.PendingSlice == 0)
                        {
                            response.resultcode = -1;
                            break;
                        }
                        RollDay(player, now);
                        player.DrawsToday++;
                        player.PendingSlice = 0;
                        break;
                    case "0021":
                        if (player.LoginDay != now.Date)
                        {
                            player.LoginDay = now.Date;
                            player.LoginDays = Math.Min(player.LoginDays + 1, 7);
                        }
                        response.activityInfo = SevenDays(player, now);
                        break;
                    case "0022":
                        int day = ClaimableDay(player);
                        if (day == 0)
                            response.resultcode = -1;
                        else
                            player.Claimed[day] = true;
                        response.activityInfo = SevenDays(player, now);
                        break;
                    default:
                        response.resultcode = -1;
                        break;
                }
            }
            return response;
        }

        /// <summary>"0017" -> "1017"; anything else is answered under its own id.</summary>
        public static string ResponseId(string cmd)
        {
            if (cmd.Length == 4 && cmd.StartsWith("00"))
                return "10" + cmd.Substring(2);
            return cmd;
        }

        private static void RollDay(Player player, DateTime now)
        {
            if (player.DrawDay != now.Date)
            {
                player.DrawDay = now.Date;
                player.DrawsToday = 0;
            }
        }

        private GameLotteryInfo Offer(Player player, DateTime now)
        {
            RollDay(player, now);
            GameLotteryInfo info = new GameLotteryInfo();
            info.cmdCode = "1017";
            info.lotteryTime = player.DrawsToday;
            if (player.DrawsToday == 0)
            {
                info.type = 1; // free once a day
                info.money = 0;
            }
            else if (player.DrawsToday <= SilverDraws)
            {
                info.type = 2;
                info.money = SilverPrice;
            }
            else
            {
                info.type = 3;
                info.money = GoldPrice;
            }
            player.PendingSlice = random.Next(1, Slices + 1);
            info.lotteryResult = player.PendingSlice;
            info.leftTime = MillisecondsToMidnight(now);
            return info;
        }

        private static int ClaimableDay(Player player)
        {
            for (int day = 1; day <= player.LoginDays; day++)
            {
                if (!player.Claimed[day])
                    return day;
            }
            return 0;
        }

        private static GameActivityInfo SevenDays(Player player, DateTime now)
        {
            GameActivityInfo info = new GameActivityInfo();
            info.nowNum = player.LoginDays;
            info.leftTime = MillisecondsToMidnight(now);
            for (int day = 1; day <= 7; day++)
            {
                GameActivityItemInfo item = new GameActivityItemInfo();
                item.showNum = day - 1; // the client shows day showNum + 1
                // 1 claimed, 2 claimable, 3 not reached yet
                item.fetchFlag = player.Claimed[day] ? 1 : (day <= player.LoginDays ? 2 : 3);
                GameItem reward = new GameItem();
                reward.itemId = SevenDayRewards[day - 1][0];
                reward.itemCount = SevenDayRewards[day - 1][1];
                item.rewardList.Add(reward);
                info.activityItems.Add(item);
            }
            return info;
        }

        private static long MillisecondsToMidnight(DateTime now)
        {
            return (long)(now.Date.AddDays(1) - now).TotalMilliseconds;
        }
    }
}
