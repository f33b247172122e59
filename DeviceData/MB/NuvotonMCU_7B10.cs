/*
 * Describes one board's LED layout by filling the inherited device fields in the constructor. The
 * layout is a fixed 23-entry onboard list plus three generated header lists, each wrapped in a
 * LedAreaData and appended in order. The generator methods run once per construction and build
 * fresh lists each time, while the onboard area reuses this instance's field list.
 */
using System;
using System.Collections.Generic;

namespace DeviceData.MB
{
    class NuvotonMCU_7B10 : LedDeviceData
    {
        /// <summary>
        /// Upper LED count used for both the JRAINBOW2 and JCORSAIR areas and for the length of
        /// their generated lists.
        /// </summary>
        private int MaxPerLedNum = 240;

        /// <summary>
        /// Indexes run from 0 to 22 with no gaps, matching the count of 23 that the constructor
        /// gives this area.
        /// </summary>
        private List<LedData> LedDataList_JONBOARD = new List<LedData>
        {
             new LedData(0, "IOCOVER_1"),
             new LedData(1, "IOCOVER_2"),
             new LedData(2, "IOCOVER_3"),
             new LedData(3, "IOCOVER_4"),
             new LedData(4, "IOCOVER_5"),
             new LedData(5, "IOCOVER_6"),
             new LedData(6, "IOCOVER_7"),
             new LedData(7, "IOCOVER_8"),
             new LedData(8, "IOCOVER_9"),
             new LedData(9, "IOCOVER_10"),
             new LedData(10, "IOCOVER_11"),
             new LedData(11, "IOCOVER_12"),
             new LedData(12, "IOCOVER_13"),
             new LedData(13, "IOCOVER_14"),
             new LedData(14, "IOCOVER_15"),
             new LedData(15, "IOCOVER_16"),
             new LedData(16, "IOCOVER_17"),
             new LedData(17, "PCH_1"),
             new LedData(18, "PCH_2"),
             new LedData(19, "PCH_3"),
             new LedData(20, "PCH_4"),
             new LedData(21, "PCH_5"),
             new LedData(22, "JRGB1")
        };

        public NuvotonMCU_7B10()
        {
            type = "MB";
            DeviceName = "MEG Z390 GODLIKE";

            // Matches the four Add calls below, which leave the areas at list positions 0 to 3 in
            // call order.
            LedAreaCount = 4;
            List_LedAreaData.Add(new LedAreaData("JONBOARD", 23, true, true, GetLedDataList_JONBOARD()));

            // JRAINBOW1 uses a literal 200 both here and in its generator rather than
            // MaxPerLedNum, so the two values must be changed together.
            List_LedAreaData.Add(new LedAreaData("JRAINBOW1", 200, true, true, GetLedDataList_JRAINBOW1()));
            List_LedAreaData.Add(new LedAreaData("JRAINBOW2", MaxPerLedNum, true, true, GetLedDataList_JRAINBOW2()));
            List_LedAreaData.Add(new LedAreaData("JCORSAIR", MaxPerLedNum, true, true, GetLedDataList_JCORSAIR()));

        }

        private List<LedData> GetLedDataList_JONBOARD()
        {
            // Returns the field itself, so the area and this instance share the same list object.
            return LedDataList_JONBOARD;
        }

        /// <summary>
        /// Names are 1-based while indexes are 0-based, so index 0 is "JRAINBOW1_1" and index 199
        /// is "JRAINBOW1_200".
        /// </summary>
        private List<LedData> GetLedDataList_JRAINBOW1()
        {
            List<LedData> TempList = new List<LedData>();

            for (int IndexLoop = 0; IndexLoop < 200; IndexLoop++)
            {
                LedData _LedData = new LedData();

                _LedData.Index = IndexLoop;
                _LedData.LedName = "JRAINBOW1" + "_" + ((IndexLoop + 1).ToString());

                TempList.Add(_LedData);
            }
            return TempList;
        }

        private List<LedData> GetLedDataList_JRAINBOW2()
        {
            List<LedData> TempList = new List<LedData>();

            // Bound is MaxPerLedNum, so with 240 this yields indexes 0 to 239 named "JRAINBOW2_1"
            // to "JRAINBOW2_240".
            for (int IndexLoop = 0; IndexLoop < MaxPerLedNum; IndexLoop++)
            {
                LedData _LedData = new LedData();

                _LedData.Index = IndexLoop;
                _LedData.LedName = "JRAINBOW2" + "_" + ((IndexLoop + 1).ToString());

                TempList.Add(_LedData);
            }
            return TempList;
        }

        private List<LedData> GetLedDataList_JCORSAIR()
        {
            List<LedData> TempList = new List<LedData>();

            for (int IndexLoop = 0; IndexLoop < MaxPerLedNum; IndexLoop++)
            {
                LedData _LedData = new LedData();

                _LedData.Index = IndexLoop;
                _LedData.LedName = "JCORSAIR" + "_" + ((IndexLoop + 1).ToString());

                TempList.Add(_LedData);
            }
            return TempList;
        }

    }
}
