/*
 * Maps one row of PaintX_dat. The row's key is the combination of ToothImageId, PaintId and
 * SurfacesBitMask, and the row also holds a command count, a size and a byte payload. Every setter
 * marks the record Dirty only when the value actually changes, and the three key setters also
 * raise KeyValueChanged.
 */
using System;
using Rallato.Persist;

namespace Rallato.PORep.Chart
{
    [TableMapping("PaintX_dat")]
    public class Paint2dRecord : Persistent
    {
        private System.Int16 m_toothImageId;

        private System.Int16 m_paintId;

        private System.Int16 m_surfacesBitMask;

        private System.Int16 m_cmdCount;

        private System.Int16 m_dataSize;

        private System.Byte[] m_data;

        //Empty constructor
        public Paint2dRecord()
            : base()
        { }

        //Loading constructor
        public Paint2dRecord(System.Int16 toothImageId, System.Int16 paintId, System.Int16 surfacesBitMask)
        {
            // The key values are passed in the same order as the three key properties are declared
            // below.
            Load(new object[] { toothImageId, paintId, surfacesBitMask });
        }

        [ColumnMapping("ToothImageId"), KeyColumn]
        public System.Int16 ToothImageId
        {
            get { return m_toothImageId; }
            set
            {
                if (m_toothImageId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_toothImageId = value;
                }
            }
        }

        [ColumnMapping("PaintId"), KeyColumn]
        public System.Int16 PaintId
        {
            get { return m_paintId; }
            set
            {
                if (m_paintId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_paintId = value;
                }
            }
        }

        /// <summary>
        /// Although named a mask, it is stored and compared here as a whole Int16 key value; no
        /// bits are tested in this class.
        /// </summary>
        [ColumnMapping("SurfacesBitMask"), KeyColumn]
        public System.Int16 SurfacesBitMask
        {
            get { return m_surfacesBitMask; }
            set
            {
                if (m_surfacesBitMask != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_surfacesBitMask = value;
                }
            }
        }

        [ColumnMapping("CmdCount")]
        public System.Int16 CmdCount
        {
            get { return m_cmdCount; }
            set
            {
                if (m_cmdCount != value)
                {
                    Dirty = true;
                    m_cmdCount = value;
                }
            }
        }

        /// <summary>
        /// DataSize is stored as given; nothing here checks it against the length of Data.
        /// </summary>
        [ColumnMapping("DataSize")]
        public System.Int16 DataSize
        {
            get { return m_dataSize; }
            set
            {
                if (m_dataSize != value)
                {
                    Dirty = true;
                    m_dataSize = value;
                }
            }
        }

        /// <summary>
        /// The setter compares arrays by reference, so changing bytes inside the array already held
        /// does not set Dirty. Assigning a different array does set Dirty, even when its contents
        /// are equal.
        /// </summary>
        [ColumnMapping("Data")]
        public System.Byte[] Data
        {
            get { return m_data; }
            set
            {
                if (m_data != value)
                {
                    Dirty = true;
                    m_data = value;
                }
            }
        }

    }//class
}//namespace
