/*
 * Abstract base for a chip register entry that exposes command, access and value through virtual
 * hooks. The m_ properties call their hook on every read. Subclasses override GetCommand,
 * GetAccess, GetValue and SetValue to supply real data; without overrides, command is 0, access is
 * Read, value is null and writes are discarded. The buffer and string conversion methods and
 * ClrRam throw unless a subclass overrides the ones it supports.
 */
using System;
using System.Collections;

namespace Fennovel.BP.SmartBattery.MetaData
{
    // every chip has 3 basic properties:
    // Command + Access + Value

    internal abstract class BasicTuple
    {
        public ushort m_Command => GetCommand();  // 16bits

        public ACCESS m_Access => GetAccess();

        public object m_Value { get => GetValue(); set => SetValue(value); }

        protected virtual ushort GetCommand()
        {
            return 0;
        }

        protected virtual ACCESS GetAccess()
        {
            return ACCESS.Read;
        }

        protected virtual object GetValue()
        {
            return null;
        }

        protected virtual void SetValue(object value)
        {
        }

        /// <summary>
        /// The default returns null, so a subclass that does not override this gives callers no bit
        /// view.
        /// </summary>
        public virtual BitArray GetValueBitwise()
        {
            return null;
        }

        public virtual string GetStringFromBuffer(byte[] buf1)
        {
            throw new Exception("Basic Tuple Buf2Str(buf[]): Wrong Function Called!");
        }

        public virtual void GetDataFromBuffer()
        {
            throw new Exception("Basic Tuple Buf2Data(): Wrong Function Called!");
        }

        public virtual void GetDataFromBuffer(ref byte[] buf)
        {
            throw new Exception("Basic Tuple Buf2Data(buf[]): Wrong Function Called!");
        }

        public virtual string GetStringFromValue()
        {
            throw new Exception("Basic Tuple Data2Str(): Wrong Function Called!");
        }

        public virtual byte[] GetBufferFromString()
        {
            throw new Exception("Basic Tuple Str2Buf(): Wrong Function Called!");
        }

        public virtual byte[] GetBufferFromString(string str)
        {
            throw new Exception("Basic Tuple Str2Buf(string): Wrong Function Called!");
        }

        public virtual void ClrRam()
        {
            throw new Exception("Basic Tuple ClrRam(): Wrong Function Called!");
        }
    }
}
