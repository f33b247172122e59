/*
 * Same construction pattern as the other board class: the constructor fills the inherited fields
 * with one fixed onboard list and three generated header lists, appended as areas in order. Only
 * the device name and the onboard list differ, and here that list has 22 entries. Each generated
 * list is built fresh per construction, while the onboard area shares this instance's field list.
 */
using System;
using System.Collections.Generic;

namespace DeviceData.MB
{
    class NuvotonMCU_7C34 : LedDeviceData
    {
        /// <summary>
        /// Shared upper bound for the JRAINBOW2 and JCORSAIR areas and for the loops that generate
        /// their entries.
        /// </summary>
        private int MaxPerLedNum = 240;

        /// <summary>
        /// Thirteen IOCOVER entries, eight PCH entries and one JRGB1 entry, indexed 0 to 21 without
        /// gaps.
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
             new LedData(13, "PCH_1"),
             new LedData(14, "PCH_2"),
             new LedData(15, "PCH_3"),
             new LedData(16, "PCH_4"),
             new LedData(17, "PCH_5"),
             new LedData(18, "PCH_6"),
             new LedData(19, "PCH_7"),
             new LedData(20, "PCH_8"),
             new LedData(21, "JRGB1")
        };

        public NuvotonMCU_7C34()
        {
            type = "MB";
            DeviceName = "MEG X570 GODLIKE";

            LedAreaCount = 4;
            // Count 22 must equal the onboard list's length because it is stated separately here
            // and not derived from that list.
            List_LedAreaData.Add(new LedAreaData("JONBOARD", 22, true, true, GetLedDataList_JONBOARD()));

            // The literal 200 must stay in step with the loop bound in GetLedDataList_JRAINBOW1.
            List_LedAreaData.Add(new LedAreaData("JRAINBOW1", 200, true, true, GetLedDataList_JRAINBOW1()));
            List_LedAreaData.Add(new LedAreaData("JRAINBOW2", MaxPerLedNum, true, true, GetLedDataList_JRAINBOW2()));
            List_LedAreaData.Add(new LedAreaData("JCORSAIR", MaxPerLedNum, true, true, GetLedDataList_JCORSAIR()));

        }

        private List<LedData> GetLedDataList_JONBOARD()
        {
            // No copy is made, so a change through the area's list also changes this field.
            return LedDataList_JONBOARD;
        }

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

            // Index i gets the name "JCORSAIR_" plus i+1; with 240 the last entry is index 239,
            // "JCORSAIR_240".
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
