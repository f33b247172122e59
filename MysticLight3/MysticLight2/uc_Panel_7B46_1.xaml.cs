/*
 * Drives an on-screen preview of a seven-zone lighting panel by turning a style index into an
 * effect on seven named Path elements. SetStyleEffect first stops every storyboard kept from
 * earlier calls. It then picks a path by the entry's name: entries starting with "Animations"
 * begin Storyboard resources, and all others apply a Style resource of the same name together with
 * a solid fill. The Animations flag carries state between calls: when a whole-panel effect has
 * been started, the next Lighting or style call first resets every zone to opaque white with Tag
 * "Stop". Resources are fetched with TryFindResource, so a name with no matching resource skips
 * that step without failing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.Runtime.InteropServices;
using MLModule;
using System.Windows.Media.Animation;


namespace MysticLight2
{
    public partial class UC_Panel_7B46_1 : UserControl
    {
        #region 宣告
        /// <summary>
        /// Set to true when a whole-panel storyboard (Marquee, Meteor, Stack, Rainbow) or a CPUTemp
        /// or Music style is started; while it is true, the next Lighting or style call repaints
        /// all zones white, sets their Tag to "Stop" and clears the flag.
        /// </summary>
        bool Animations = false;
        /// <summary>
        /// Holds the Style looked up by name on each non-storyboard call; it is null when no Style
        /// of that name exists, and then only the fill is applied.
        /// </summary>
        System.Windows.Style StyleResource;
        /// <summary>
        /// One slot per zone, with the index matching In_Area: Lighting stores its per-zone
        /// storyboards here, and the other storyboard effects reuse slot 0. Keeping them lets the
        /// next call stop whatever is still running.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[7];
        /// <summary>
        /// Pause in milliseconds. Thread.Sleep blocks the calling thread this long once per call,
        /// except for a per-zone style call whose Style was not found, which does not sleep.
        /// </summary>
        int SleepTime = 100;
        /// <summary>
        /// In_StyleIndex indexes this array directly, so it must be 0 to 16, and indexes 12 to 16
        /// all give "Animation_Music". Only "Animations_Marquee" through "Animations_Lighting"
        /// (indexes 5 to 9) take the storyboard path; every "Animation_" entry looks up a Style.
        /// </summary>
        string[] ItemStylesName = new string[] {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animations_Marquee",
            "Animations_Meteor",
            "Animations_Stack",
            "Animations_Rainbow",
            "Animations_Lighting",
            "Animation_CPUTemp",
            "Animation_Random",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music"
        };
        #endregion

        //建構函數
        public UC_Panel_7B46_1()
        {
            // Creates the named Path elements from the XAML, so it must run before SetStyleEffect
            // touches Path_AUD1 or the other zones.
            InitializeComponent();
        }

        #region 燈效控制調用
        //設置Style  
        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Zone indexes above 6 are dropped before anything is stopped. Negative indexes pass
            // this check. The per-zone Lighting branch and the style path simply do nothing for
            // them.
            if (In_Area > 6)
                return;

            //關閉所有Storyboard
            for (int i = 0; i < this.Array_Storyboard.Length; i++)
            {
                // Null slots are skipped: a slot stays null until a storyboard is stored in it,
                // and it is set back to null when a lookup finds nothing.
                if (this.Array_Storyboard[i] != null)
                    this.Array_Storyboard[i].Stop();
            }
            // Only the first three bytes are read, so In_ColorValue needs at least three. For
            // example, (0,0,0) gives alpha 0 and a transparent fill, while (255,0,0) stays opaque
            // red.
            byte alpha = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
            {
                //黑色表示在所有模式中都是滅燈 使用關機動作
                alpha = 0;
            }

            // This is a prefix test, since IndexOf returns 0 only at the start.
            // "Animation_Breathing" fails it because its tenth character is '_' rather than 's'.
            if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {//燈效如果是流水燈 或是 音樂
                Thread.Sleep(this.SleepTime);

                // Of the five storyboard names, Marquee, Meteor and Stack pass this test and get
                // the caller's color painted on all seven zones before their storyboard starts.
                // Rainbow and Lighting leave the current fills in place.
                if (!this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                    !this.ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {//顏色 模式
                    Path_AUD1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_AUD2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_AUD3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_AUD4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_logo.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_BOT.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // Lighting runs one storyboard per zone, named with the suffix "_0" to "_6",
                // rather than one storyboard for the whole panel.
                if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {//流水燈 需要點亮之後取消 不然會有閃爍問題
                    // Clears what an earlier whole-panel effect left behind, so Lighting starts
                    // from white zones with Tag "Stop".
                    if (this.Animations == true)
                    {
                        Path_AUD1.Tag = "Stop";
                        Path_AUD2.Tag = "Stop";
                        Path_AUD3.Tag = "Stop";
                        Path_AUD4.Tag = "Stop";
                        Path_logo.Tag = "Stop";
                        Path_BOT.Tag = "Stop";
                        Path_extend.Tag = "Stop";
                        Path_AUD1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        Path_AUD2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        Path_AUD3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        Path_AUD4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        Path_logo.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        Path_BOT.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        this.Animations = false;
                    }
                    if (In_AllArea)
                    {
                        // Looks up "Animations_Lighting_0" through "Animations_Lighting_6" and
                        // begins each one found. Every slot is overwritten, with null when its
                        // storyboard is missing.
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            this.Array_Storyboard[i] = this.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + i) as Storyboard;
                            if (this.Array_Storyboard[i] != null)
                            {
                                this.Array_Storyboard[i].Begin();
                            }
                        }
                    }
                    else if (In_Area > -1)
                    {
                        // Zone mapping is 0 to 3 for AUD1 to AUD4, 4 for BOT, 5 for logo and 6 for
                        // extend. Only this zone's Tag changes, because the other zones'
                        // storyboards were already stopped at the top.
                        switch (In_Area)
                        {
                            case 0:
                                this.Path_AUD1.Tag = "Stop";
                                break;
                            case 1:
                                this.Path_AUD2.Tag = "Stop";
                                break;
                            case 2:
                                this.Path_AUD3.Tag = "Stop";
                                break;
                            case 3:
                                this.Path_AUD4.Tag = "Stop";
                                break;
                            case 4:
                                this.Path_BOT.Tag = "Stop";
                                break;
                            case 5:
                                this.Path_logo.Tag = "Stop";
                                break;
                            case 6:
                                this.Path_extend.Tag = "Stop";
                                break;
                        }
                        // For example, In_Area 2 looks up "Animations_Lighting_2" and stores it in
                        // slot 2, leaving the other slots as they were.
                        this.Array_Storyboard[In_Area] = this.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area) as Storyboard;
                        if (this.Array_Storyboard[In_Area] != null)
                        {
                            this.Array_Storyboard[In_Area].Begin();
                        }
                    }
                }
                else
                {
                    // Marquee, Meteor, Stack and Rainbow ignore In_AllArea and In_Area. A single
                    // storyboard named exactly as the entry goes into slot 0, and the flag makes
                    // the next call reset the zones.
                    this.Animations = true;
                    this.Array_Storyboard[0] = this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {//單色模式 與 隨機模式
                //寄存styleResource
                this.StyleResource = this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as System.Windows.Style;

                // Repaints every zone opaque white and sets its Tag to "Stop" after a whole-panel
                // effect. A Style assigned earlier stays on each Path until a later step replaces
                // it.
                if (this.Animations == true)
                {//如果有動畫啟動 停止Storyboard
                    Path_AUD1.Tag = "Stop";
                    Path_AUD2.Tag = "Stop";
                    Path_AUD3.Tag = "Stop";
                    Path_AUD4.Tag = "Stop";
                    Path_logo.Tag = "Stop";
                    Path_BOT.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    Path_AUD1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    Path_AUD2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    Path_AUD3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    Path_AUD4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    Path_logo.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    Path_BOT.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                    this.Animations = false;
                }

                // CPUTemp and Music always cover all seven zones, whatever In_AllArea and In_Area
                // say, even a negative In_Area. They also set the flag, so the next call resets
                // the zones first.
                if (this.ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || this.ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {//CPUTemperature
                    //此效果一定是整體
                    this.Animations = true;
                    In_AllArea = true;
                }
                //顏色、模式
                if (In_AllArea)
                {//整體
                    // Each Tag goes to "Stop", then after the pause to "Start", so Tag always
                    // changes value even when it already read "Start". That matters to any style
                    // that reacts to Tag. If no Style was found, the fill still changes but the
                    // Tags stay "Stop".
                    Path_AUD1.Tag = "Stop";
                    Path_AUD2.Tag = "Stop";
                    Path_AUD3.Tag = "Stop";
                    Path_AUD4.Tag = "Stop";
                    Path_logo.Tag = "Stop";
                    Path_BOT.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    Thread.Sleep(this.SleepTime);
                    Path_AUD1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_AUD2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_AUD3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_AUD4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_logo.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_BOT.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        Path_AUD1.Style = this.StyleResource;
                        Path_AUD2.Style = this.StyleResource;
                        Path_AUD3.Style = this.StyleResource;
                        Path_AUD4.Style = this.StyleResource;
                        Path_logo.Style = this.StyleResource;
                        Path_BOT.Style = this.StyleResource;
                        Path_extend.Style = this.StyleResource;
                        Path_AUD1.Tag = "Start";
                        Path_AUD2.Tag = "Start";
                        Path_AUD3.Tag = "Start";
                        Path_AUD4.Tag = "Start";
                        Path_logo.Tag = "Start";
                        Path_BOT.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                }
                else if (In_Area > -1)
                {//分區域
                    // Uses the same zone mapping as the Lighting branch. The fill is applied even
                    // when no Style was found, and the pause happens only when one was.
                    switch (In_Area)
                    {
                        case 0:
                            // For example, In_Area 0 with (0,0,255) turns AUD1 opaque blue and
                            // leaves the other six zones untouched.
                            Path_AUD1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                // Uses the same Stop, pause, Style, Start order as the whole-panel
                                // branch, but only for this one zone.
                                Path_AUD1.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_AUD1.Style = this.StyleResource;
                                Path_AUD1.Tag = "Start";
                            }
                            break;
                        case 1:
                            Path_AUD2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path_AUD2.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_AUD2.Style = this.StyleResource;
                                Path_AUD2.Tag = "Start";
                            }
                            break;
                        case 2:
                            Path_AUD3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path_AUD3.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_AUD3.Style = this.StyleResource;
                                Path_AUD3.Tag = "Start";
                            }
                            break;
                        case 3:
                            Path_AUD4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path_AUD4.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_AUD4.Style = this.StyleResource;
                                Path_AUD4.Tag = "Start";
                            }
                            break;
                        case 4:
                            Path_BOT.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path_BOT.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_BOT.Style = this.StyleResource;
                                Path_BOT.Tag = "Start";
                            }
                            break;
                        case 5:
                            Path_logo.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path_logo.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_logo.Style = this.StyleResource;
                                Path_logo.Tag = "Start";
                            }
                            break;
                        case 6:
                            // Zone 6 is the extend path, the last valid index, since anything
                            // above 6 returned at the top.
                            Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path_extend.Tag = "Stop";
                                Thread.Sleep(this.SleepTime);
                                Path_extend.Style = this.StyleResource;
                                Path_extend.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }
        #endregion

    }

}
