/*
 * Plain data holders that describe an LED device as a tree. A device record holds named areas, and
 * each area holds its per-LED entries. Subclasses fill the fields directly or through the
 * constructors here.
 */
using System;
using System.Collections.Generic;

namespace DeviceData
{
    class LedDeviceData
    {
        internal string type = "";
        internal string DeviceName = "";
        /// <summary>
        /// Subclasses set this alongside List_LedAreaData, and nothing here keeps it equal to that
        /// list's Count.
        /// </summary>
        internal int LedAreaCount = 0;
        internal List<LedAreaData> List_LedAreaData = new List<LedAreaData>();
     
    }
    class LedAreaData
    {
        internal string LedAreaName = "";
        internal int LedCount = 0;
        internal bool IsProgrammable = false;
        internal bool IsAutonomousControllable = false;
        internal List<LedData> List_LedData = new List<LedData> ();

        internal LedAreaData(string _LedAreaName, int _LedCount, bool _IsProgrammable, bool _IsAutonomousControllable, List<LedData> _List_LedData)
        {
            LedAreaName = _LedAreaName;
            LedCount = _LedCount;
            IsProgrammable = _IsProgrammable;
            IsAutonomousControllable = _IsAutonomousControllable;
            // Stores the caller's list itself, not a copy, so the area and the caller share one
            // list object.
            List_LedData = _List_LedData;

        }
    }
    class LedData
    {
        internal int Index = 0;
        internal String LedName = "";
        internal LedData()
        {
        }
        internal LedData(int _Index, string _LedName)
        {
            Index = _Index;
            LedName = _LedName;

        }
    }
    class RGB
    {
        private byte r = 0;
        private byte g = 0;
        private byte b = 0;
    }
}
