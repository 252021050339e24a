/*
 * Base and registry for parsers over an int array whose element 0 is a parser tag and whose
 * remaining elements are data. The three base parsers are registered during static initialization;
 * getParser(int[]) looks up data[0], builds a fresh parser via newInstance and attaches the array.
 * Subclasses read and write data through setArrayItemValue and getArrayItemValue, which shift each
 * index by one past the tag.
 */
using System;
using System.Collections.Generic;

namespace com.priravo.pdp
{
    /// <summary>
    /// 通用数据数组解析器，数组第一位为解析器标识，其后为数据
    /// </summary>
    public abstract class AbstractProtocalDataParser
    {
        private static Dictionary<int, AbstractProtocalDataParser> parserDic = new Dictionary<int, AbstractProtocalDataParser>();

        /// <summary>
        /// Evaluated during static initialization; it is true even when registration failed, since
        /// errors are only logged.
        /// </summary>
        private static bool inited = initBaseReg();
        private static bool initBaseReg()
        {

            try
            {
                reg(ProtocalParseCode.BOOLEAN32, new PDPBoolean32());
                reg(ProtocalParseCode.TAG_FLOAT, new PDPTagFloat());
                reg(ProtocalParseCode.TAG_INT, new PDPTagInt());
            }
            catch (Exception e)
            {
                GLog.error(e);
            }

            return true;
        }

        //注册数据解析(不常用的解析单独注册，在网中只注册常用的)
        public static void reg(int tag, AbstractProtocalDataParser	parser)
        {
            // Registering an existing tag replaces its parser.
            if (parserDic.ContainsKey(tag))
            {
                parserDic.Remove(tag);
            }

            parserDic.Add(tag, parser);
        }

        //按标识构造一个数据解析器
        public static AbstractProtocalDataParser getParser(int tag)
        {
            AbstractProtocalDataParser res = null;
            parserDic.TryGetValue(tag, out res);

            // The registered object serves as a prototype; callers get a new instance each time.
            if (res != null)
                return res.newInstance();

            return null;
        }

        //按数据构造一个数据解析器
        public static AbstractProtocalDataParser getParser(int[] data)
        {
            if (data != null)
            {
                AbstractProtocalDataParser parser = getParser(data[0]);
                if (parser != null)
                {
                    lock (parser)
                    {
                        // The array is attached by reference, so later setter calls write into the
                        // caller's array.
                        parser.setData(data);
                    }
                }
                return parser;
            }

            return null;
        }

        protected						int[]	rawData;

        //构建指定大小原始数据，指定第一位为tag
        protected  void makeData(int size, int tag)
        {
            // size excludes the tag slot: makeData(4, 102) gives a five-element array with 102 at
            // index 0. When growing, existing values keep their positions.
            if (rawData == null)
            {
                rawData = new int[size + 1];
            }
            else if (rawData.Length != (size + 1))
            {
                int[] nData = new int[size + 1];
                int total = rawData.Length;
                for (int i = 0; i < total; i++)
                {
                    nData[i] = rawData[i];
                }

                rawData = nData;
            }


            this.rawData[0] = tag;
        }

        //获取原始数据大小
        public int getDataSize()
        {
            if (rawData == null)
            {
                return 0;
            }
            return rawData.Length - 1;
        }

        //设置原始数据
        protected void setArrayItemValue(int dataIndex, int value)
        {
            // Ignored when no array exists; getArrayItemValue has no such check.
            if (rawData != null)
            {
                rawData[dataIndex + 1] = value;
            }
        }

        //获取原始数据
        protected				int				getArrayItemValue(int dataIndex)
        {
            return rawData[dataIndex + 1];
        }

        public abstract AbstractProtocalDataParser newInstance();

        public abstract string getInfo();

        // after clone, call it.
        public void setData(int[] data)
        {
            rawData = data;
        }

        public int[] toArray()
        {
            return rawData;
        }
    }
}
