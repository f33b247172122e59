/*
 * Drives a preview of one panel's lighting: SetStyleEffect stops whatever storyboard the previous
 * call started, hides every effect layer, then shows and colours the layer for the chosen effect.
 * In_StyleIndex is looked up in ItemStylesName, and the name it yields is both the switch key and
 * the resource key. Names beginning "Animations" show a layer and start a Storyboard found under
 * that name, or under that name plus "_rainbow". Other names look up a Style for the Steady shape
 * instead. The running storyboard stays in Array_Storyboard between calls, so each call undoes the
 * previous one before drawing its own effect.
 */
using System.Windows.Controls;

namespace MysticLight3.Animation_VGA
{
	/// <summary>
	/// Interaction logic for UC_Panel_2080Ti_TRIO_Front.xaml
	/// </summary>
	public partial class UC_Panel_2080Ti_TRIO_Front : UserControl
	{
        /// <summary>
        /// Style found by the last call that took the non-animated branch; it is null when the
        /// resource was missing or was not a Style, and it is only read within that same call.
        /// </summary>
        private System.Windows.Style StyleResource;
        /// <summary>
        /// Single slot holding the storyboard begun by the last animated call. The next
        /// SetStyleEffect call stops it before changing layers, and it may hold null when no
        /// storyboard resource was found.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[1] { null };
        /// <summary>
        /// Milliseconds the calling thread is blocked by Thread.Sleep right after Steady.Tag is set
        /// to "Stop" in either branch.
        /// </summary>
        private int SleepTime = 10;
        /// <summary>
        /// Maps In_StyleIndex to an effect name; an index outside 0–21 throws
        /// IndexOutOfRangeException before anything changes. Entries 0 and 17–20 start with
        /// "Animation_", not "Animations", so they take the Style branch. Index 21 repeats the
        /// Rainbow name and so behaves exactly like index 1.
        /// </summary>
        private string[] ItemStylesName = new string[] {
                        "Animation_Off"             //0
			            ,"Animations_Rainbow"       //1
			            ,"Animations_RainDrop"		//2
                        ,"Animations_Magic"         //3
                        ,"Animations_Patrolling"    //4
                        ,"Animations_Streaming"     //5
                        ,"Animations_Lightning"     //6
                        ,"Animations_Wave"          //7
                        ,"Animations_Marquee"       //8
                        ,"Animations_Meteor"        //9
                        ,"Animations_Stack"         //10
                        ,"Animations_Rhythm"        //11
                        ,"Animations_Flowing"       //12
                        ,"Animations_Whirling"      //13
                        ,"Animations_Twisting"      //14
                        ,"Animations_Laminating"    //15
                        ,"Animations_FadeIn"        //16
                        ,"Animation_NoAnimation"    //17
                        ,"Animation_Breathing"      //18
                        ,"Animation_Flashing"       //19
                        ,"Animation_Doubleflashing" //20
                        ,"Animations_Rainbow"       //21
                    };

        /// <summary>
        /// InitializeComponent creates the named elements (Steady, Rainbow, Path_1 and so on) from
        /// the XAML, so SetStyleEffect relies on it having run first.
        /// </summary>
        public UC_Panel_2080Ti_TRIO_Front()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue is read as red, green and blue at indices 0, 1 and 2, so it needs at least
        /// three entries on every path past the area check. bRainbowMode only matters for the nine
        /// effects that have an "_R" layer and a "_rainbow" storyboard.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode = false)
        {
            // Only area 1 belongs to this panel unless In_AllArea is set. For example, In_AllArea
            // false with In_Area 2 returns here, leaving the current layers and any running
            // storyboard untouched.
            if ((In_AllArea == false) && (In_Area != 1))
                return;

            // The old storyboard is stopped before the layers are swapped, so its animation does
            // not keep running on a layer about to be hidden or reused. With one slot, this stops
            // at most one storyboard.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                    Array_Storyboard[i].Stop();
            }

            // Pure black is treated as "off": (0,0,0) gives ARGB (0,0,0,0), fully transparent. Any
            // nonzero channel, such as (10,0,0), keeps alpha 255.
            byte Alpha = 255;
            if ((In_ColorValue[0] == 0) && (In_ColorValue[1] == 0) && (In_ColorValue[2] == 0))
                Alpha = 0;

            // Reset step: every effect layer is hidden and Steady is shown, so only what the
            // branch below turns on stays visible. Both the plain and "_R" variants are hidden, so
            // switching rainbow mode off cannot leave a rainbow layer showing.
            Patrolling.Visibility = System.Windows.Visibility.Hidden;
            Streaming.Visibility = System.Windows.Visibility.Hidden;
            Magic.Visibility = System.Windows.Visibility.Hidden;
            Rainbow.Visibility = System.Windows.Visibility.Hidden;
            Flowing.Visibility = System.Windows.Visibility.Hidden;
            Flowing_R.Visibility = System.Windows.Visibility.Hidden;
            Rhythm.Visibility = System.Windows.Visibility.Hidden;
            Rhythm_R.Visibility = System.Windows.Visibility.Hidden;
            Stack.Visibility = System.Windows.Visibility.Hidden;
            Stack_R.Visibility = System.Windows.Visibility.Hidden;
            Whirling.Visibility = System.Windows.Visibility.Hidden;
            Whirling_R.Visibility = System.Windows.Visibility.Hidden;
            Twisting.Visibility = System.Windows.Visibility.Hidden;
            Twisting_R.Visibility = System.Windows.Visibility.Hidden;
            Fade_in.Visibility = System.Windows.Visibility.Hidden;
            Lightning.Visibility = System.Windows.Visibility.Hidden;
            Meteor.Visibility = System.Windows.Visibility.Hidden;
            Meteor_R.Visibility = System.Windows.Visibility.Hidden;
            Marquee.Visibility = System.Windows.Visibility.Hidden;
            Marquee_R.Visibility = System.Windows.Visibility.Hidden;
            Raindrop.Visibility = System.Windows.Visibility.Hidden;
            Raindrop_R.Visibility = System.Windows.Visibility.Hidden;
            Laminating.Visibility = System.Windows.Visibility.Hidden;
            Laminating_R.Visibility = System.Windows.Visibility.Hidden;
            Wave.Visibility = System.Windows.Visibility.Hidden;
            Steady.Visibility = System.Windows.Visibility.Visible;


            // IndexOf returning 0 means the name starts with "Animations". "Animation_Off" fails
            // this test because of its underscore, so index 0 lands in the Style branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // On this branch Tag is set to "Stop" and is not set back to "Start", unlike in
                // the Style branch.
                Steady.Tag = "Stop";
                System.Threading.Thread.Sleep(SleepTime);

                // Rainbow, Magic, Streaming and Lightning only become visible and receive no
                // brush, so they keep the colours set in XAML. A name with no case shows no layer
                // at all.
                switch (ItemStylesName[In_StyleIndex])
                {
                    case "Animations_Rainbow":
                        Rainbow.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case "Animations_RainDrop":
                        // In rainbow mode the "_R" layer is shown as it is and the chosen colour
                        // is ignored; otherwise the plain layer is shown and filled with the
                        // colour and alpha computed above.
                        if (bRainbowMode)
                        {
                            Raindrop_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
							Raindrop.Visibility = System.Windows.Visibility.Visible;
							Raindrop.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						}
                            
                        break;
                    case "Animations_Magic":
                        Magic.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case "Animations_Patrolling":
                        Patrolling.Visibility = System.Windows.Visibility.Visible;
                        // Patrolling gives all twelve paths the same colour, each with its own new
                        // SolidColorBrush.
                        Path_1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_8.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_9.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_10.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_11.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path_12.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        break;
                    case "Animations_Streaming":
                        Streaming.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case "Animations_Lightning":
                        Lightning.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case "Animations_Wave":
                        Wave.Visibility = System.Windows.Visibility.Visible;
                        // Wave colours its two up and two down shapes alike.
                        up12.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        down12.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        up12_Copy.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        down12_Copy.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        break;
                    case "Animations_Marquee":
                        // Marquee and Meteor follow the same pattern as RainDrop: the "_R" layer
                        // in rainbow mode, otherwise the plain layer filled with the chosen
                        // colour.
                        if (bRainbowMode)
                        {
                            Marquee_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Marquee.Visibility = System.Windows.Visibility.Visible;
                            Marquee.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Meteor":
                        if (bRainbowMode)
                        {
                            Meteor_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Meteor.Visibility = System.Windows.Visibility.Visible;
                            Meteor.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Stack":
                        if (bRainbowMode)
                        {
                            Stack_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Stack.Visibility = System.Windows.Visibility.Visible;
                            // Stack in single-colour mode paints six up shapes and twelve down
                            // shapes with the chosen colour.
                            up__1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up__2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up__3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up__4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up__5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up__6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__8.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__9.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__10.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__11.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down__12.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Laminating":
                        if (bRainbowMode)
                        {
                            Laminating_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Laminating.Visibility = System.Windows.Visibility.Visible;
                            // Laminating in single-colour mode paints eighteen shapes: six up
                            // copies, six down_d shapes and six down copies.
                            up10_Copy1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up10_Copy2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up10_Copy3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up10_Copy4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up10_Copy5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            up10_Copy6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down_d1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down_d2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down_d3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down_d4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down_d5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down_d6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down10_Copy1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down10_Copy2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down10_Copy3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down10_Copy4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down10_Copy5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down10_Copy6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Rhythm":
                        if (bRainbowMode)
                        {
                            Rhythm_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Rhythm.Visibility = System.Windows.Visibility.Visible;
                            // Rhythm, Flowing, Whirling and Twisting each paint one up and one
                            // down shape in single-colour mode.
                            up3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Flowing":
                        if (bRainbowMode)
                        {
                            Flowing_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Flowing.Visibility = System.Windows.Visibility.Visible;
                            up1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Whirling":
                        if (bRainbowMode)
                        {
                            Whirling_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Whirling.Visibility = System.Windows.Visibility.Visible;
                            up5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_Twisting":
                        if (bRainbowMode)
                        {
                            Twisting_R.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Twisting.Visibility = System.Windows.Visibility.Visible;
                            up7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            down7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        }
                        break;
                    case "Animations_FadeIn":
                        Fade_in.Visibility = System.Windows.Visibility.Visible;
                        // FadeIn takes its two colours from App.main_window.Array_MultiColorValue
                        // entries 0 and 1, each needing three bytes, but still uses the Alpha
                        // derived from In_ColorValue. So a black In_ColorValue makes both shapes
                        // transparent whatever the multi-colour values are.
                        F_in.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, App.main_window.Array_MultiColorValue[0][0], App.main_window.Array_MultiColorValue[0][1], App.main_window.Array_MultiColorValue[0][2]));
                        F_in1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, App.main_window.Array_MultiColorValue[1][0], App.main_window.Array_MultiColorValue[1][1], App.main_window.Array_MultiColorValue[1][2]));
                        break;
                    default:
                        break;
                }


                // Steady is hidden on every animated call, even when the name matched no case and
                // no layer was shown.
                Steady.Visibility = System.Windows.Visibility.Hidden;
                // The nine effects listed here load the "_rainbow" storyboard in rainbow mode. For
                // example, Meteor with bRainbowMode true looks up "Animations_Meteor_rainbow".
                // Rainbow, Magic, Patrolling, Streaming, Lightning, Wave and FadeIn always use the
                // plain name.
                if ((bRainbowMode) && (ItemStylesName[In_StyleIndex].Equals("Animations_Marquee") || ItemStylesName[In_StyleIndex].Equals("Animations_Meteor") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Stack") || ItemStylesName[In_StyleIndex].Equals("Animations_Flowing") || ItemStylesName[In_StyleIndex].Equals("Animations_Whirling") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Twisting") || ItemStylesName[In_StyleIndex].Equals("Animations_Rhythm") || ItemStylesName[In_StyleIndex].Equals("Animations_RainDrop") || ItemStylesName[In_StyleIndex].Equals("Animations_Laminating")))
                {
                    // TryFindResource gives null for a missing key, and the "as" cast gives null
                    // for a resource that is not a Storyboard. Either way the slot ends up null
                    // rather than throwing.
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow") as System.Windows.Media.Animation.Storyboard;
                }
                else
                {
                    // The resource key is the effect name itself, such as "Animations_Wave".
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Media.Animation.Storyboard;
                }

                // When no storyboard was found, the chosen layer stays visible but static. The
                // null slot then means the next call has nothing to stop.
                if (Array_Storyboard[0] != null)
                    Array_Storyboard[0].Begin();

            }
            else
            {
                // The Style branch handles the "Animation_" names, such as "Animation_Breathing"
                // at index 18. This branch does not clear Array_Storyboard, so the stopped
                // storyboard stays in the slot and is stopped again harmlessly on the next call.
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Style;

                if (In_AllArea || In_Area == 1)
                {
                    // Steady is filled with the chosen colour whether or not a Style was found, so
                    // a missing Style still leaves a solid, static shape. Black input makes it
                    // transparent through Alpha.
                    Steady.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Alpha, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (StyleResource != null)
                    {
                        // Tag goes to "Stop", the thread is blocked for SleepTime, the new Style
                        // is assigned, and only then does Tag become "Start". When no Style was
                        // found, Steady keeps its previous Style and Tag.
                        Steady.Tag = "Stop";
                        System.Threading.Thread.Sleep(SleepTime);
                        Steady.Style = StyleResource;
                        Steady.Tag = "Start";
                    }
                }
            }
        }
    }
}
