/*
 * Base for events passed along the handler chain through onEvent. Subclasses set _type, which is
 * exposed read-only as type.
 */
namespace com.priravo.net
{
    public class AbstractChannelEvent
    {
        protected string _type;

        /// <summary>
        /// 事件类型
        /// </summary>
        public string type
        {
            get
            {
                return _type;
            }
        }
    }
}
