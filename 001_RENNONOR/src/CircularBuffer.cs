/*
 * Keeps the latest items in a fixed-size array and overwrites the oldest once it is full. PushItem
 * writes at WriteAddress and advances it, FetchBufferList reads the items back oldest first, and
 * PopulateBuffer reloads the array from a list.
 */
using System;
using System.Collections.Generic;

namespace RENNONOR
{
    public class CircularBuffer<T>
    {
        int _maxBufferSize;
        public T[] Buffer;
        int _readAddress = 0;
        int _writeAddress = 0;

        public int BufferCount => Buffer[_maxBufferSize - 1] != null ? _maxBufferSize : WriteAddress;

        public int ReadAddress
        {
            get => _readAddress;
            set => _readAddress = IncreaseAddress(value);
        }

        public int WriteAddress
        {
            get => _writeAddress;
            set => _writeAddress = IncreaseAddress(value);
        }


        public CircularBuffer(int bufferSize)
        {
            _maxBufferSize = bufferSize;
            Buffer = new T[_maxBufferSize];
        }

        /// <summary>
        /// Wraps an address equal to the size back to 0. Addresses only move forward by one, so
        /// this is enough to cycle through the array.
        /// </summary>
        private int IncreaseAddress(int value)
        {
            return value == _maxBufferSize ? 0 : value;
        }

        public void PushItem(T item)
        {
            Buffer[WriteAddress] = item;
            WriteAddress++;
        }
        
        public List<T> FetchBufferList()
        {
            List<T> listLog = new List<T>();
            // With size 3, pushing a,b,c,d leaves [d,b,c] with WriteAddress 1. Reading starts at
            // b, wraps after c, and returns [b,c,d].
            ReadAddress = Buffer[_maxBufferSize - 1] == null ? 0 : WriteAddress;
            for (int count = 0; count < _maxBufferSize; count++)
            {
                if (Buffer[ReadAddress] != null)
                {
                    listLog.Add(Buffer[ReadAddress]);
                    ReadAddress++;
                }
            }
            return listLog;
        }

        public void PopulateBuffer(List<T> listLog)
        {
            Buffer = new T[_maxBufferSize];
            for (int logNum = 0; logNum < listLog.Count; logNum++)
            {
                Buffer[logNum] = listLog[logNum];
            }
            // The list must fit in the buffer. A list exactly as long as the buffer sets
            // WriteAddress back to 0.
            WriteAddress = listLog.Count;
        }
    }
}
