/*
 * Doubly linked chain of handlers for one socket connection. Lifecycle notifications (connecting,
 * active, inactive, connect timeout) run forward from a node: each node's hook runs, any exception
 * is logged, and the next node is still notified. Reads, decode, close and events also travel
 * toward the end. An outbound write(data) jumps to the end node, then walks back through pre
 * toward the head. getChannel returns the first node.
 */
using System;

namespace com.priravo.net
{
    /// <summary>
    /// 处理socket链接的对象链表
    /// </summary>
    public class ChannelHandleContext
    {
        /// <summary>前一个处理器</summary>
        private ChannelHandleContext pre;
        /// <summary>后一个处理器</summary>
        private ChannelHandleContext next;

        public ChannelHandleContext()
        {
        }

        /// <summary>获取上一个处理器</summary>
        public ChannelHandleContext getPre()
        {
            return pre;
        }

        /// <summary>获取下一个处理器</summary>
        public ChannelHandleContext getNext()
        {
            return next;
        }

        ///MARK - 链表操作相关方法

        /// <summary>获取链表的第一个</summary>
        public ChannelHandleContext getFirst()
        {
            // Walks back recursively, so the call depth grows with the chain length.
            if (pre != null)
            {
                return pre.getFirst();
            }
            return this;
        }

        /// <summary>获取链表的末尾</summary>
        public ChannelHandleContext getEnd()
        {
            if (next != null)
            {
                return next.getEnd();
            }
            return this;
        }

        private void changeNext(ChannelHandleContext c)
        {
            next = c;
        }

        private void changePre(ChannelHandleContext c)
        {
            pre = c;
        }

        /// <summary>
        /// Appends c after the current last node. c keeps its own next, so a chain that starts at c
        /// is attached whole.
        /// </summary>
        public void addLast(ChannelHandleContext c)
        {
            if (c == this)
            {
                //防止添加自己
                return;
            }

            // Only the last node links c; other nodes pass the call forward.
            if (next == null)
            {
                next = c;
                c.changePre(this);
            }
            else
            {
                next.addLast(c);
            }
        }

        //在前添加
        public void addHead(ChannelHandleContext c)
        {
            if (c == this)
            {
                //防止添加自己
                return;
            }

            if (pre == null)
            {
                pre = c;
                c.changeNext(this);
            }
            else
            {
                pre.addHead(c);
            }
        }

        public virtual ChannelHandleContext getChannel()
        {
            return getFirst();
        }

        /// <summary>
        /// The base does no work of its own; it only passes close forward. Overrides call base to
        /// continue the chain.
        /// </summary>
        public virtual void close(ChannelHandleContext ctx)
        {
            if (next != null)
            {
                next.close(this);
            }
        }

        /// <summary>
        /// Each hook receives the node that notified it; the first hook gets whatever the caller
        /// passed in.
        /// </summary>
        protected void channelConnecting0(ChannelHandleContext ctx)
        {
            try
            {
                this.channelConnecting(ctx);
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
            finally
            {
                // Runs in finally, so a throwing handler does not stop later handlers from being
                // notified.
                if (next != null)
                {
                    getNext().channelConnecting0(this);
                }
            }
            
        }

        protected void channelActive0(ChannelHandleContext ctx)
        {
            try
            {
                this.channelActive(ctx);
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
            finally
            {
                if (next != null)
                {
                    getNext().channelActive0(this);
                }
            }
        }

        protected void channelInactive0(ChannelHandleContext ctx)
        {
            try
            {
                this.channelInactive(ctx);
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
            finally
            {
                if (next != null)
                {
                    getNext().channelInactive0(this);
                }
            }
        }

        protected void channelConnectTimeOut0(ChannelHandleContext ctx)
        {
            try
            {
                this.channelConnectTimeOut(ctx);
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
            finally
            {
                if (next != null)
                {
                    getNext().channelConnectTimeOut0(this);
                }
            }
        }

        public virtual void channelConnecting(ChannelHandleContext ctx) { }
        public virtual void channelActive(ChannelHandleContext ctx) { }
        public virtual void channelInactive(ChannelHandleContext ctx) { }
        public virtual void channelConnectTimeOut(ChannelHandleContext ctx) { }

        /// <summary>
        /// The default forwards the buffer unchanged; a node that consumes frames overrides this.
        /// </summary>
        public virtual void read(ChannelHandleContext ctx, ByteBufferV0 inBuff)
        {
            if (next != null)
            {
                next.read(this, inBuff);
            }
        }

        /// <summary>
        /// Unlike the lifecycle walkers there is no try/catch, so an exception stops the walk and
        /// propagates. Every node receives the original ctx, not its predecessor.
        /// </summary>
        protected void decode0(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
        {
            decode(ctx, inBuff, code);
            if (next != null)
            {
                next.decode0(ctx, inBuff, code);
            }
        }

        public virtual void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
        {
        }

        /// <summary>
        /// Outbound entry point from any node: jump to the last node and start the backward walk
        /// from there.
        /// </summary>
        public virtual void write(Object data)
        {
            ChannelHandleContext c = getEnd();
            if (c != null)
            {
                c.write(this, data);
            }
        }

        /// <summary>
        /// Each node hands the data to its predecessor. At the head, where pre is null, the base
        /// drops the data unless a subclass overrides this method.
        /// </summary>
        public virtual void write(ChannelHandleContext ctx, Object data)
        {
            if (pre != null)
            {
                pre.write(this, data);
            }
        }

        /// <summary>事件，比如开启和关闭网络</summary>
        public virtual void onEvent(ChannelHandleContext ctx, AbstractChannelEvent ce)
        {
            // Events pass forward unchanged unless a node overrides this method.
            if (next != null)
            {
                next.onEvent(this, ce);
            }
        }
    }
}
