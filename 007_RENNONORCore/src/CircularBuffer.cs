/*
 * Fixed-size ring of slots that PushItem fills in order. Once the write address wraps past the
 * end, each push overwrites the oldest entry. FetchBufferList reads the contents back oldest
 * first, and PopulateBuffer reloads them from a list. Both addresses go through IncreaseAddress,
 * and a slot counts as empty when it compares equal to null.
 */
using System;
using System.Collections.Generic;

namespace RENNONOR.Core
{
    public class CircularBuffer<T>
    {
        private int _maxBufferSize;
        public T[] Buffer;
        public int BufferCount
        {
            get
            {
                // A filled last slot means the write address has wrapped at least once, so every
                // slot holds data. Before that, the write address equals the number of items
                // pushed.
                if(Buffer[_maxBufferSize - 1] != null)
                {
                    return _maxBufferSize;
                }
                else
                {
                    return WriteAddress;
                }
            }
        }
        private int _readAddress;
        public int ReadAddress
        {
            get
            {
                return _readAddress;
            }
            set
            {
                _readAddress = IncreaseAddress(value);
            }
        }
        private int _writeAddress;
        public int WriteAddress
        {
            get
            {
                return _writeAddress;
            }
            set
            {
                _writeAddress = IncreaseAddress(value);
            }
        }

        public CircularBuffer(int bufferSize)
        {
            _maxBufferSize = bufferSize;
            Buffer = new T[_maxBufferSize];
        }

        /// <summary>
        /// Only the exact value _maxBufferSize wraps to 0, and any other value passes through
        /// unchanged; with size 3, WriteAddress++ from 2 stores 0.
        /// </summary>
        private int IncreaseAddress(int value)
        {
            if(value == _maxBufferSize)
            {
                return 0;
            }
            else
            {
                return value;
            }
        }

        public void PushItem(T item)
        {
            Buffer[WriteAddress] = item;
            WriteAddress++;
        }

        public List<T> FetchBufferList()
        {
            var returnList = new List<T>();
            // Starts at slot 0 before the first wrap, and otherwise at WriteAddress, which holds
            // the oldest item. With size 3, pushing a, b, c, d leaves [d, b, c] with WriteAddress
            // 1, so the result is b, c, d.
            ReadAddress = (Buffer[_maxBufferSize - 1] == null) ? 0 : WriteAddress;
            for (int i = 0; i < _maxBufferSize; i++)
            {
                // The address advances only after a non-null read, so the first empty slot ends
                // collection for all remaining iterations.
                if (Buffer[ReadAddress] != null)
                {
                    returnList.Add(Buffer[ReadAddress]);
                    ReadAddress++;
                }
            }

            return returnList;
        }

        public void PopulateBuffer(List<T> listLog)
        {
            Buffer = new T[_maxBufferSize];
            for (var i = 0; i < listLog.Count; i++)
            {
                Buffer[i] = listLog[i];
            }
            // A list exactly as long as the buffer wraps WriteAddress to 0, so the next push
            // overwrites the first item.
            WriteAddress = listLog.Count;
        }
    }
}
