using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;
using MLModule;
using MysticLight3;
using SyncData;

namespace NORMEDEX
{
    /// <summary>
    /// The device side: the state its handlers share, and its start. MysticLight3.App runs Start
    /// before it shows the main window.
    /// </summary>
    internal static class App
    {
        internal static CControl main_control = null;
        internal static CAllSync_Handler allsync_handler = null;
        internal static CSDK_Handler sdk_handler = null;
        internal static COLED_Handler oled_handler = null;
        internal static CVGA_OLED_Handler vga_oled_handler = null;
        internal static CRazer_SyncHandle razer_handler = null;

        // The lighting controllers found at start; null when absent.
        internal static PELRAVEL_7B10Led Device_7B10 = null;
        internal static Nuvoton_7B12_MCU Device_7B12 = null;
        internal static Nuvoton_7B16_MCU Device_7B16 = null;
        internal static PELRAVEL_B926_LED Device_B926 = null;

        /// <summary>
        /// The parts the last SDK or UI change applies to; each is sent to its device again.
        /// </summary>
        internal static List<int> List_FocusIndex = new List<int>();
        /// <summary>
        /// True while one style runs synced over all parts.
        /// </summary>
        internal static bool bAllSyncSet = false;

        // What the OLED screens show of the system; empty where nothing here supplies it.
        internal static string CPU_Name = "";
        internal static string VGA_Name = "";
        internal static string manu = "";
        internal static string ddrSize = "";
        internal static string ddrMaxWidth = "";
        internal static int iApacerIndex = 0;

        internal static CultureInfo CultureInfoUS = new CultureInfo("en-US");

        /// <summary>
        /// Finds the lighting controllers, keeps the parts of the devices found and reads the
        /// lighting stored in the peripherals, then starts the device control and the handlers
        /// that the screens and other programs talk to through the registry.
        /// </summary>
        internal static void Start()
        {
            if (PELRAVEL_7B10Led.Is7B10Connected())
            {
                Device_7B10 = new PELRAVEL_7B10Led();
                Device_7B10.Init();
            }
            if (Nuvoton_7B12_MCU.IsDeviceConnect("MS-7B12"))
            {
                Device_7B12 = new Nuvoton_7B12_MCU();
                Device_7B12.Init();
                Device_7B12.InitData();
            }
            if (Nuvoton_7B16_MCU.IsDeviceConnect())
            {
                Device_7B16 = new Nuvoton_7B16_MCU();
                Device_7B16.Init();
                Device_7B16.InitData();
            }
            if (PELRAVEL_B926_LED.IsDeviceConnect())
            {
                Device_B926 = new PELRAVEL_B926_LED();
                Device_B926.Init();
            }

            main_control = new CControl();
            CLEDParser.List_PartItem.RemoveAll(item => !main_control.IsDevicePresent(item));
            for (int i = 0; i < CLEDParser.List_PartItem.Count; i++)
                CLEDParser.List_PartItem[i].Index = i;
            // The keyboards, mice and headsets found keep their own lighting: it is read into their parts.
            Multimedia.LoadProfile();
            main_control.Start();

            using (RegistryKey cpu = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
                CPU_Name = cpu == null ? "" : Convert.ToString(cpu.GetValue("ProcessorNameString", "")).Trim();
            List<WMI_VGA> cards = main_control.vga_control.GetWMI();
            if (cards.Count > 0)
                VGA_Name = cards[0].Name;

            allsync_handler = new CAllSync_Handler();
            sdk_handler = new CSDK_Handler();
            // The board's OLED is on the 7B10 controller; the graphics-card OLED on NVIDIA cards.
            if (Device_7B10 != null)
                oled_handler = new COLED_Handler();
            if (CLEDParser.List_PartItem.Exists(x => x.ItemType.IndexOf("V0") > -1 && x.Chipest[0] == EnumChipest._NV))
                vga_oled_handler = new CVGA_OLED_Handler();
            razer_handler = new CRazer_SyncHandle();
        }

        /// <summary>
        /// Takes the focused parts out of the synced styles, so each runs its own style again and
        /// has it sent to its device, and saves the synced lists without them.
        /// </summary>
        internal static void SynchronizeApplyAllEffectData()
        {
            allsync_handler.StopAllSyncThread();
            allsync_handler.ChangeAllLists(List_FocusIndex, -1);
            allsync_handler.SaveProfile("ML3.cfg", false);
            foreach (int index in List_FocusIndex)
            {
                CLEDParser.List_PartItem[index].LEDEffect = true;
                main_control.ResetItem(index);
            }
            allsync_handler.StartAllSyncThread();
        }
    }
}
