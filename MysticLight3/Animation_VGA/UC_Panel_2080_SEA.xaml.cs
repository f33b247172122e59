/*
 * Renders a preview of a lighting effect on a drawn panel. A single public method takes an effect
 * index, a color and a rainbow flag, and decides which vector layers are visible, how their shapes
 * are filled and which XAML resource drives their motion. Names in a fixed table serve as both
 * switch labels and resource keys. A name starting with "Animations" takes the storyboard path;
 * any other name takes the style path, which restyles twelve pairs of shapes. The storyboard
 * started by one call is kept in a one-slot array so the next call can stop it before anything
 * else changes, and an all-black input color makes every fill fully transparent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight3.Animation_VGA
{
    /// <summary>
    /// UC_Panel_2080_SEA.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_2080_SEA : UserControl
    {
        /// <summary>
        /// Holds the Style looked up on the style path. It is overwritten on each style-path call
        /// and read only within that same call. It is null when the key has no Style resource.
        /// </summary>
        private Style StyleResource;
        /// <summary>
        /// One slot holding the storyboard last started on the animation path, so the next
        /// SetStyleEffect call can stop it first. The slot becomes null when the lookup fails, and
        /// style-path calls leave it unchanged.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Milliseconds the calling thread blocks after the shapes' Tag values are set to "Stop"
        /// and before new layers or styles are applied.
        /// </summary>
        int SleepTime = 10;
        /// <summary>
        /// Maps In_StyleIndex (0 to 16) to a name that is both a switch label and a resource key.
        /// Names beginning with "Animations" take the storyboard path. The rest begin with
        /// "Animation_", without the s, so the IndexOf test sends them to the style path. Indices 1
        /// and 16 both hold "Animations_Rainbow" and behave alike.
        /// </summary>
        string[] ItemStylesName = new string[17]
        {
            "Animation_Off",
            "Animations_Rainbow",
            "Animations_Magic",
            "Animations_Patrolling",
            "Animations_Streaming",
            "Animations_Lightning",
            "Animations_Marquee",
            "Animations_Meteor",
            "Animations_Stack",
            "Animations_Pendulum",
            "Animations_Jumping",
            "Animations_FadeIn",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animations_Rainbow"
         };

        /// <summary>
        /// Builds the control from its XAML so that the named shapes and layers used by
        /// SetStyleEffect exist; SetStyleEffect relies on this having run.
        /// </summary>
        public UC_Panel_2080_SEA()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// Applies one effect to the preview. In_StyleIndex must be 0 to 16, otherwise the table
        /// lookup throws IndexOutOfRangeException. In_ColorValue must hold at least three bytes,
        /// read as red, green and blue. bRainbowMode only matters for Marquee, Meteor, Stack,
        /// Pendulum and Jumping. Example: (true, 3, 7, {255,0,0}) selects "Animations_Meteor",
        /// shows the Meteor layer with three red shapes and starts the "Animations_Meteor"
        /// storyboard.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area,int In_StyleIndex, Byte[] In_ColorValue, bool bRainbowMode = false)
        {
            // Only whole-panel requests or area 0 are drawn. Any other area returns before
            // anything is stopped or changed, so the current preview stays as it was. Example:
            // (false, 2, ...) returns here, while (true, 2, ...) and (false, 0, ...) proceed.
            if (In_AllArea == false && In_Area != 0)
            {
                return;
            }

            // Stops the storyboard started by the previous animation-path call before any layer is
            // swapped. An empty slot, from the first call or from a failed lookup last time, is
            // skipped.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }

            // Alpha for every brush built below: 255 (opaque) unless the passed color is exactly
            // black, in which case 0 makes the shapes fully transparent. Example: {0,0,0} gives
            // alpha 0, while {0,0,1} gives 255. This alpha also applies where the RGB comes from
            // the main window's multi-color table instead of In_ColorValue.
            Byte Value4 = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                Value4 = 0;
            }

            // Resets to a known state. Every animation layer, including the _R variants, is hidden
            // and _12path is shown, so no layer from an earlier effect stays visible. The
            // animation branch then shows at most one layer and hides _12path again.
            Patrolling.Visibility = Visibility.Hidden;
            Streaming.Visibility = Visibility.Hidden;
            Magic.Visibility = Visibility.Hidden;
            Rainbow.Visibility = Visibility.Hidden;
            Pendulum.Visibility = Visibility.Hidden;
            Pendulum_R.Visibility = Visibility.Hidden;
            Jumping.Visibility = Visibility.Hidden;
            Jumping_R.Visibility = Visibility.Hidden;
            Stack.Visibility = Visibility.Hidden;
            Stack_R.Visibility = Visibility.Hidden;
            FadeIn.Visibility = Visibility.Hidden;
            Lighting.Visibility = Visibility.Hidden;
            Meteor.Visibility = Visibility.Hidden;
            Meteor_R.Visibility = Visibility.Hidden;
            Marquee.Visibility = Visibility.Hidden;
            Marquee_R.Visibility = Visibility.Hidden;
            _12path.Visibility = Visibility.Visible;

            //------------------------------
            // 轉換燈條模式
            //------------------------------

            if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // Storyboard設定
                // 停止Storyboard
                Path_1.Tag = "Stop";
                // Path_n is paired with path(24 - n) throughout, from Path_1 with path23 down to
                // Path_12 with path12. Each pair is always given the same Tag, fill and Style.
                path23.Tag = "Stop";

                Path_2.Tag = "Stop";
                path22.Tag = "Stop";

                Path_3.Tag = "Stop";
                path21.Tag = "Stop";

                Path_4.Tag = "Stop";
                path20.Tag = "Stop";

                Path_5.Tag = "Stop";
                path19.Tag = "Stop";

                Path_6.Tag = "Stop";
                path18.Tag = "Stop";

                Path_7.Tag = "Stop";
                path17.Tag = "Stop";

                Path_8.Tag = "Stop";
                path16.Tag = "Stop";

                Path_9.Tag = "Stop";
                path15.Tag = "Stop";

                Path_10.Tag = "Stop";
                path14.Tag = "Stop";

                Path_11.Tag = "Stop";
                path13.Tag = "Stop";

                Path_12.Tag = "Stop";
                path12.Tag = "Stop";

                // Blocks the calling thread for SleepTime (10 ms) after the Stop tags are written
                // and before the new layer is chosen. On this path the tags are never set back to
                // "Start", and the pair shapes keep whatever Style they had.
                System.Threading.Thread.Sleep(SleepTime);

                // Every "Animations" name in the table has a case here, and each case makes
                // exactly one layer visible. Single-color cases also paint the shapes named in
                // that case with the passed color. Rainbow variants show their _R layer and set no
                // fill.
                switch (this.ItemStylesName[In_StyleIndex])
                {
                    // Rainbow and Magic only change visibility, so the RGB in In_ColorValue,
                    // Value4 and bRainbowMode have no effect on them.
                    case "Animations_Rainbow":
                        Rainbow.Visibility = Visibility.Visible;
                        break;

                    case "Animations_Magic":
                        Magic.Visibility = Visibility.Visible;
                        break;

                    // Patrolling ignores bRainbowMode and fills fourteen shapes with the one
                    // passed color and alpha.
                    case "Animations_Patrolling":
                        Patrolling.Visibility = Visibility.Visible;
                        Path_24.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_24_Copy.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path1.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path2.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path3.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path4.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path5.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path6.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path7.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path8.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path9.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path10.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        path11.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                        break;

                    // Streaming and Lightning, like Rainbow and Magic, only switch on their layer.
                    // The Lightning entry shows the element named Lighting.
                    case "Animations_Streaming":
                        Streaming.Visibility = Visibility.Visible;
                        break;

                    case "Animations_Lightning":
                        Lighting.Visibility = Visibility.Visible;
                        break;

                    // In rainbow mode only Marquee_R is shown and no fill is set. In single-color
                    // mode three shapes of the Marquee layer take the passed color.
                    case "Animations_Marquee":
                        if (bRainbowMode == true)
                        {
                            Marquee_R.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Marquee.Visibility = Visibility.Visible;
                            LED_1_21.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle20.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top25.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;

                    // Same pattern as Marquee: Meteor_R alone in rainbow mode, otherwise the
                    // Meteor layer with three shapes painted in the passed color.
                    case "Animations_Meteor":
                        if (bRainbowMode == true)
                        {
                            Meteor_R.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Meteor.Visibility = Visibility.Visible;
                            LED_1_3.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle3.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top8.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;

                    // Single-color Stack paints six groups of three shapes (LED, middle and top),
                    // eighteen shapes in all, with the same color. Rainbow mode shows only
                    // Stack_R.
                    case "Animations_Stack":
                        if (bRainbowMode == true)
                        {
                            Stack_R.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // Side-1
                            Stack.Visibility = Visibility.Visible;

                            // area-1
                            LED_1_11.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle11.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top16.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            // area-2
                            LED_1_13.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle12.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top17.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            // area-3
                            LED_1_14.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle13.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top18.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            // area-4
                            LED_1_15.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle14.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top19.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            // area-5
                            LED_1_16.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle15.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top20.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            // area-6
                            LED_1_17.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle16.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top21.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;

                    // Pendulum follows the same pattern, with one group of three shapes colored in
                    // single-color mode.
                    case "Animations_Pendulum":
                        if (bRainbowMode == true)
                        {

                            Pendulum_R.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Pendulum.Visibility = Visibility.Visible;

                            LED_1_19.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle18.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top23.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;

                    // Jumping follows the same pattern, with two groups of three shapes colored in
                    // single-color mode.
                    case "Animations_Jumping":
                        if (bRainbowMode == true)
                        {
                            Jumping_R.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Jumping.Visibility = Visibility.Visible;

                            LED_1_24.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle23.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top28.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            LED_1_25.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            ___Path_middle24.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            top29.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;

                    // FadeIn ignores the RGB of In_ColorValue and bRainbowMode. It uses the first
                    // two entries of the main window's multi-color table, one entry per group of
                    // three shapes. Only the alpha still comes from In_ColorValue, so a black
                    // input hides these shapes even when the table holds other colors. The table
                    // must hold at least two entries of three bytes.
                    case "Animations_FadeIn":
                        FadeIn.Visibility = Visibility.Visible;

                        LED_1_29.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[0][0], App.main_window.Array_MultiColorValue[0][1], App.main_window.Array_MultiColorValue[0][2]));
                        ___Path_middle28.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[0][0], App.main_window.Array_MultiColorValue[0][1], App.main_window.Array_MultiColorValue[0][2]));
                        top33.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[0][0], App.main_window.Array_MultiColorValue[0][1], App.main_window.Array_MultiColorValue[0][2]));

                        LED_1_31.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[1][0], App.main_window.Array_MultiColorValue[1][1], App.main_window.Array_MultiColorValue[1][2]));
                        ___Path_middle30.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[1][0], App.main_window.Array_MultiColorValue[1][1], App.main_window.Array_MultiColorValue[1][2]));
                        top35.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[1][0], App.main_window.Array_MultiColorValue[1][1], App.main_window.Array_MultiColorValue[1][2]));
                        break;
                }

                // Once a layer is chosen, _12path is hidden so that only the animation layer
                // shows.
                _12path.Visibility = Visibility.Hidden;

                // The "_rainbow" key is used only for the five effects that have _R layers.
                // Example: index 7 with bRainbowMode true looks up "Animations_Meteor_rainbow",
                // while index 1 with bRainbowMode true still looks up "Animations_Rainbow".
                if (bRainbowMode == true && (
                        ItemStylesName[In_StyleIndex].Equals("Animations_Marquee")||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Meteor") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Stack") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Pendulum") ||
                        ItemStylesName[In_StyleIndex].Equals("Animations_Jumping")))
                {
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow") as Storyboard;
                }
                else
                {
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                }

                // TryFindResource returns null when no resource has the key, and the as-cast gives
                // null when the resource is not a Storyboard. Either way nothing is started, and
                // the null slot is skipped by the stop loop on the next call.
                if (Array_Storyboard[0] != null)
                {
                    // The reference stays in the slot after Begin so that the next call can stop
                    // it.
                    Array_Storyboard[0].Begin();
                }
            }
            //------------------------------
            // 轉換充電模式
            //------------------------------
            else
            {
                // Style path, reached for Animation_Off, Animation_NoAnimation,
                // Animation_Breathing, Animation_Flashing and Animation_Doubleflashing (indices 0
                // and 12 to 15). The Style is looked up under the same name; a missing or
                // non-Style resource leaves StyleResource null. bRainbowMode is not read here, the
                // animation layers stay hidden and _12path stays visible from the reset above.
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                if (In_AllArea == true || In_Area == 0)
                {
                    // Breathing and Doubleflashing color each pair from its own entry of the main
                    // window's multi-color table, in reverse order. Path_1/path23 take entry 11
                    // and Path_12/path12 take entry 0, so the table needs at least twelve entries
                    // of three bytes. Every other style-path effect paints all 24 shapes with the
                    // passed color.
                    switch (ItemStylesName[In_StyleIndex])
                    {
                        case "Animation_Breathing":
                        case "Animation_Doubleflashing":
                            Path_1.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[11][0], App.main_window.Array_MultiColorValue[11][1], App.main_window.Array_MultiColorValue[11][2]));
                            path23.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[11][0], App.main_window.Array_MultiColorValue[11][1], App.main_window.Array_MultiColorValue[11][2]));

                            Path_2.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[10][0], App.main_window.Array_MultiColorValue[10][1], App.main_window.Array_MultiColorValue[10][2]));
                            path22.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[10][0], App.main_window.Array_MultiColorValue[10][1], App.main_window.Array_MultiColorValue[10][2]));

                            Path_3.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[9][0], App.main_window.Array_MultiColorValue[9][1], App.main_window.Array_MultiColorValue[9][2]));
                            path21.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[9][0], App.main_window.Array_MultiColorValue[9][1], App.main_window.Array_MultiColorValue[9][2]));

                            Path_4.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[8][0], App.main_window.Array_MultiColorValue[8][1], App.main_window.Array_MultiColorValue[8][2]));
                            path20.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[8][0], App.main_window.Array_MultiColorValue[8][1], App.main_window.Array_MultiColorValue[8][2]));

                            Path_5.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[7][0], App.main_window.Array_MultiColorValue[7][1], App.main_window.Array_MultiColorValue[7][2]));
                            path19.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[7][0], App.main_window.Array_MultiColorValue[7][1], App.main_window.Array_MultiColorValue[7][2]));

                            Path_6.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[6][0], App.main_window.Array_MultiColorValue[6][1], App.main_window.Array_MultiColorValue[6][2]));
                            path18.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[6][0], App.main_window.Array_MultiColorValue[6][1], App.main_window.Array_MultiColorValue[6][2]));

                            Path_7.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[5][0], App.main_window.Array_MultiColorValue[5][1], App.main_window.Array_MultiColorValue[5][2]));
                            path17.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[5][0], App.main_window.Array_MultiColorValue[5][1], App.main_window.Array_MultiColorValue[5][2]));

                            Path_8.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[4][0], App.main_window.Array_MultiColorValue[4][1], App.main_window.Array_MultiColorValue[4][2]));
                            path16.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[4][0], App.main_window.Array_MultiColorValue[4][1], App.main_window.Array_MultiColorValue[4][2]));

                            Path_9.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[3][0], App.main_window.Array_MultiColorValue[3][1], App.main_window.Array_MultiColorValue[3][2]));
                            path15.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[3][0], App.main_window.Array_MultiColorValue[3][1], App.main_window.Array_MultiColorValue[3][2]));

                            Path_10.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[2][0], App.main_window.Array_MultiColorValue[2][1], App.main_window.Array_MultiColorValue[2][2]));
                            path14.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[2][0], App.main_window.Array_MultiColorValue[2][1], App.main_window.Array_MultiColorValue[2][2]));

                            Path_11.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[1][0], App.main_window.Array_MultiColorValue[1][1], App.main_window.Array_MultiColorValue[1][2]));
                            path13.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[1][0], App.main_window.Array_MultiColorValue[1][1], App.main_window.Array_MultiColorValue[1][2]));

                            Path_12.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[0][0], App.main_window.Array_MultiColorValue[0][1], App.main_window.Array_MultiColorValue[0][2]));
                            path12.Fill = new SolidColorBrush(Color.FromArgb(Value4, App.main_window.Array_MultiColorValue[0][0], App.main_window.Array_MultiColorValue[0][1], App.main_window.Array_MultiColorValue[0][2]));
                            break;

                        // Off, NoAnimation and Flashing fill all 24 shapes with In_ColorValue at
                        // alpha Value4. Example: index 0 with {0,0,0} fills every shape with alpha
                        // 0.
                        default:
                            Path_1.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path23.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_2.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path22.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_3.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path21.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_4.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path20.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_5.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path19.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_6.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path18.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_7.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path17.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_8.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path16.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_9.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path15.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_10.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path14.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_11.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path13.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Path_12.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            path12.Fill = new SolidColorBrush(Color.FromArgb(Value4, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            break;

                    }

                    // Restyling happens only when the lookup found a Style. Otherwise the new
                    // fills above stay, but each shape keeps its previous Style and Tag.
                    if (StyleResource != null)
                    {
                        // Storyboard設定
                        // 停止Storyboard
                        Path_1.Tag = "Stop";
                        // The order on this path is Stop tags, a SleepTime pause, the Style swap,
                        // then Start tags. This method writes Tag but never reads it.
                        path23.Tag = "Stop";

                        Path_2.Tag = "Stop";
                        path22.Tag = "Stop";

                        Path_3.Tag = "Stop";
                        path21.Tag = "Stop";

                        Path_4.Tag = "Stop";
                        path20.Tag = "Stop";

                        Path_5.Tag = "Stop";
                        path19.Tag = "Stop";

                        Path_6.Tag = "Stop";
                        path18.Tag = "Stop";

                        Path_7.Tag = "Stop";
                        path17.Tag = "Stop";

                        Path_8.Tag = "Stop";
                        path16.Tag = "Stop";

                        Path_9.Tag = "Stop";
                        path15.Tag = "Stop";

                        Path_10.Tag = "Stop";
                        path14.Tag = "Stop";

                        Path_11.Tag = "Stop";
                        path13.Tag = "Stop";

                        Path_12.Tag = "Stop";
                        path12.Tag = "Stop";

                        // The same 10 ms block as on the animation path, here placed between the
                        // Stop tags and the Style swap.
                        System.Threading.Thread.Sleep(SleepTime);

                        // Every pair shape gets the same Style instance, replacing whatever Style
                        // it had before.
                        Path_1.Style = StyleResource;
                        path23.Style = StyleResource;

                        Path_2.Style = StyleResource;
                        path22.Style = StyleResource;

                        Path_3.Style = StyleResource;
                        path21.Style = StyleResource;

                        Path_4.Style = StyleResource;
                        path20.Style = StyleResource;

                        Path_5.Style = StyleResource;
                        path19.Style = StyleResource;

                        Path_6.Style = StyleResource;
                        path18.Style = StyleResource;

                        Path_7.Style = StyleResource;
                        path17.Style = StyleResource;

                        Path_8.Style = StyleResource;
                        path16.Style = StyleResource;

                        Path_9.Style = StyleResource;
                        path15.Style = StyleResource;

                        Path_10.Style = StyleResource;
                        path14.Style = StyleResource;

                        Path_11.Style = StyleResource;
                        path13.Style = StyleResource;

                        Path_12.Style = StyleResource;
                        path12.Style = StyleResource;

                        // Tags switch to "Start" only after all 24 shapes carry the new Style. The
                        // animation path never writes "Start", so after an animation-path call the
                        // pair shapes stay at "Stop" until a style-path call finds its Style.
                        Path_1.Tag = "Start";
                        path23.Tag = "Start";

                        Path_2.Tag = "Start";
                        path22.Tag = "Start";

                        Path_3.Tag = "Start";
                        path21.Tag = "Start";

                        Path_4.Tag = "Start";
                        path20.Tag = "Start";

                        Path_5.Tag = "Start";
                        path19.Tag = "Start";

                        Path_6.Tag = "Start";
                        path18.Tag = "Start";

                        Path_7.Tag = "Start";
                        path17.Tag = "Start";

                        Path_8.Tag = "Start";
                        path16.Tag = "Start";

                        Path_9.Tag = "Start";
                        path15.Tag = "Start";

                        Path_10.Tag = "Start";
                        path14.Tag = "Start";

                        Path_11.Tag = "Start";
                        path13.Tag = "Start";

                        Path_12.Tag = "Start";
                        path12.Tag = "Start";
                    }
                }
            }

        }
    }
}
