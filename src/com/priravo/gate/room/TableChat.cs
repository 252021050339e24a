/*
 * Preset quick-chat phrases for each table type, built once into a dictionary keyed by a short
 * type code. This lets a phrase be identified by two small numbers: its table type and its code
 * within that type's list. getChatData turns such a pair back into the entry holding the text.
 * Both ends of a conversation must therefore use identical tables, with entries in the same
 * positions.
 */
namespace com.priravo.gate.room
{
    using System.Collections.Generic;

    public class TableChat
    {
        public static TableChat instance = new TableChat();
        /// <summary>
        /// The keys are TableChatType values: 120, 130, 140, 150, 400, 401 (0x191), 410 (0x19a),
        /// 500, 600 and 700. Each value is an array whose position equals every entry's code.
        /// </summary>
        private Dictionary<short, TableChatData[]> roomTypeChatMsgDic = new Dictionary<short, TableChatData[]>();

        /// <summary>
        /// Every new TableChat builds its own dictionary. Dictionary.Add throws ArgumentException
        /// on a duplicate key, so each type may appear only once in init.
        /// </summary>
        public TableChat()
        {
            this.init();
        }

        private void init()
        {
            // Each entry's code must equal its array index, because getChatData indexes by code
            // instead of searching. The lists for 400 and 500 have identical text, as do 120 and
            // 600, and 130 and 140. The list for 700 repeats the thirteen entries of 130 and adds
            // codes 13 and 14. Each list is a separate array, so editing one leaves its twin
            // unchanged.
            this.roomTypeChatMsgDic.Add(120, new TableChatData[] { new TableChatData(0, "你的牌打得太好了！"), new TableChatData(1, "再见咯，我会想念大家的~"), new TableChatData(2, "不要走，决战到天亮！"), new TableChatData(3, "大家好，很高兴见到各位：)"), new TableChatData(4, "下次再玩吧~我要走咯。)"), new TableChatData(5, "不怕神一样的对手，就怕猪一样的队友！") });
            this.roomTypeChatMsgDic.Add(130, new TableChatData[] { new TableChatData(0, "快点啊，我等到花儿也谢了！"), new TableChatData(1, "看牌是小狗"), new TableChatData(2, "这牌烂的，简直不忍直视！"), new TableChatData(3, "你是手滑了吗，敢跟注我~"), new TableChatData(4, "跟到底，有种都别停！"), new TableChatData(5, "我全押，你敢跟吗！"), new TableChatData(6, "牌小就不要跟我玩"), new TableChatData(7, "你敢上我就敢跟"), new TableChatData(8, "不要走，决战到天亮！！"), new TableChatData(9, "这局我赢定了！"), new TableChatData(10, "遇到我真是你的不幸！"), new TableChatData(11, "不好意思，我又赢了！"), new TableChatData(12, "我要走了，下次再玩吧！") });
            this.roomTypeChatMsgDic.Add(400, new TableChatData[] { new TableChatData(0, "快点啊，我等到花儿也谢了！"), new TableChatData(1, "又断线了，网络怎么这么差！"), new TableChatData(2, "不要走，决战到天亮！"), new TableChatData(3, "你的牌打得太好了！"), new TableChatData(4, "你是妹妹还是哥哥"), new TableChatData(5, "和你合作真是太愉快了"), new TableChatData(6, "大家好，很高兴见到各位：)"), new TableChatData(7, "不好意思。我要离开一下！"), new TableChatData(8, "不要吵，有什么好吵的，专心玩游戏！") });
            this.roomTypeChatMsgDic.Add(0x191, new TableChatData[] { new TableChatData(0, "好浪啊"), new TableChatData(1, "来啊，互相伤害啊"), new TableChatData(2, "快点吧，我等到花儿都谢啦"), new TableChatData(3, "城市套路深，我要回农村"), new TableChatData(4, "你的牌，也打得忒好了"), new TableChatData(5, "我有一百种办法赢你，而你却无可奈何"), new TableChatData(6, "不要走，决战到天亮"), new TableChatData(7, "青山不改，绿水长流，明日再战"), new TableChatData(8, "不好意思，网络太差了"), new TableChatData(9, "抱歉，有要紧事要离开"), new TableChatData(10, "对不起，你丫的打牌实在太帅了"), new TableChatData(11, "真不好意思，又赢啦"), new TableChatData(12, "吐了个槽的，整个一个悲剧啊"), new TableChatData(13, "你丑你先出"), new TableChatData(14, "你我已经用尽洪荒之力了"), new TableChatData(15, "我没那么有才华，我只是长得美而已"), new TableChatData(0x10, "你是猴子请来的逗逼吗"), new TableChatData(0x11, "漫漫人生路，总会错几步"), new TableChatData(0x12, "吓死宝宝了，总有刁民想害朕") });
            this.roomTypeChatMsgDic.Add(0x19a, new TableChatData[] { new TableChatData(0, "一手烂牌还不如弃胡"), new TableChatData(1, "又放毒，别老放毒嘛"), new TableChatData(2, "又是一码都不中"), new TableChatData(3, "呀，纯牛奶自摸，中五个码"), new TableChatData(4, "哎，天听都没胡到"), new TableChatData(5, "快一点咯，头发都等白了"), new TableChatData(6, "抠嘛，还抠一会嘛"), new TableChatData(7, "来嘛，来嘛，快一点咯"), new TableChatData(8, "糟了糟了，红中要被烧了"), new TableChatData(9, "红中红中红中红中红中"), new TableChatData(10, "还不知道红中长什么样子") });
            this.roomTypeChatMsgDic.Add(500, new TableChatData[] { new TableChatData(0, "快点啊，我等到花儿也谢了！"), new TableChatData(1, "又断线了，网络怎么这么差！"), new TableChatData(2, "不要走，决战到天亮！"), new TableChatData(3, "你的牌打得太好了！"), new TableChatData(4, "你是妹妹还是哥哥"), new TableChatData(5, "和你合作真是太愉快了"), new TableChatData(6, "大家好，很高兴见到各位：)"), new TableChatData(7, "不好意思。我要离开一下！"), new TableChatData(8, "不要吵，有什么好吵的，专心玩游戏！") });
            this.roomTypeChatMsgDic.Add(600, new TableChatData[] { new TableChatData(0, "你的牌打得太好了！"), new TableChatData(1, "再见咯，我会想念大家的~"), new TableChatData(2, "不要走，决战到天亮！"), new TableChatData(3, "大家好，很高兴见到各位：)"), new TableChatData(4, "下次再玩吧~我要走咯。)"), new TableChatData(5, "不怕神一样的对手，就怕猪一样的队友！") });
            this.roomTypeChatMsgDic.Add(150, new TableChatData[] { new TableChatData(0, "唉呀，70岁大爷出牌都比你快"), new TableChatData(1, "唉，你慢慢配牌，我去海边吹下风"), new TableChatData(2, "急什么，让我想想怎么打"), new TableChatData(3, "急急急，赶着去投胎呀"), new TableChatData(4, "这么久没见了，最近在忙什么"), new TableChatData(5, "来来来，决战到天亮"), new TableChatData(6, "你玩牌玩的这么好，你爸妈知道吗？"), new TableChatData(7, "我是一个神枪手，打枪本领强"), new TableChatData(8, "今天忘记洗手了，牌敢不敢再臭点"), new TableChatData(9, "颤抖吧 这把要全垒打"), new TableChatData(10, "不好意思，我接个电话"), new TableChatData(11, "我有事先走了，下次再玩吧"), new TableChatData(12, "你家里是开银行的吧") });
            this.roomTypeChatMsgDic.Add(700, new TableChatData[] { new TableChatData(0, "快点啊，我等到花儿也谢了！"), new TableChatData(1, "看牌是小狗"), new TableChatData(2, "这牌烂的，简直不忍直视！"), new TableChatData(3, "你是手滑了吗，敢跟注我~"), new TableChatData(4, "跟到底，有种都别停！"), new TableChatData(5, "我全押，你敢跟吗！"), new TableChatData(6, "牌小就不要跟我玩"), new TableChatData(7, "你敢上我就敢跟"), new TableChatData(8, "不要走，决战到天亮！！"), new TableChatData(9, "这局我赢定了！"), new TableChatData(10, "遇到我真是你的不幸！"), new TableChatData(11, "不好意思，我又赢了！"), new TableChatData(12, "我要走了，下次再玩吧！"), new TableChatData(13, "下得多，赢得多，回家买个摩托车！"), new TableChatData(14, "下得多，赢得多，回家买个小汽车！") });
            this.roomTypeChatMsgDic.Add(140, new TableChatData[] { new TableChatData(0, "快点啊，我等到花儿也谢了！"), new TableChatData(1, "看牌是小狗"), new TableChatData(2, "这牌烂的，简直不忍直视！"), new TableChatData(3, "你是手滑了吗，敢跟注我~"), new TableChatData(4, "跟到底，有种都别停！"), new TableChatData(5, "我全押，你敢跟吗！"), new TableChatData(6, "牌小就不要跟我玩"), new TableChatData(7, "你敢上我就敢跟"), new TableChatData(8, "不要走，决战到天亮！！"), new TableChatData(9, "这局我赢定了！"), new TableChatData(10, "遇到我真是你的不幸！"), new TableChatData(11, "不好意思，我又赢了！"), new TableChatData(12, "我要走了，下次再玩吧！") });
        }

        /// <summary>
        /// An unknown room type gives null, but a code outside the list's range, including any
        /// negative code, throws IndexOutOfRangeException. For example, type 120 has codes 0 to 5,
        /// so code 6 throws.
        /// </summary>
        public TableChatData getChatData(short roomType, short code)
        {
            TableChatData[] roomChatList = this.getRoomChatList(roomType);
            if (roomChatList != null)
            {
                return roomChatList[code];
            }
            return null;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller that writes into it changes the
        /// shared table.
        /// </summary>
        public TableChatData[] getRoomChatList(short roomType)
        {
            TableChatData[] roomChatList;
            // TryGetValue avoids the KeyNotFoundException that the indexer would throw, and an
            // unknown type gives null instead.
            if (this.roomTypeChatMsgDic.TryGetValue(roomType, out roomChatList))
            {
                return roomChatList;
            }
            return null;
        }
    }
}
