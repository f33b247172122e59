/*
 * Drives a lighting preview made of eleven WPF Path shapes, grouped into five areas, from a style
 * index, a target area and an RGB colour. SetStyleEffect is the only entry point. It stops any
 * running storyboards, then either starts storyboard resources (names beginning "Animations") or
 * fills the paths and assigns a Style resource (all other names). Areas map to paths as 0 to
 * Path6, 1 to Path1, 2 to Path7–Path10, 3 to Path2–Path5 and 4 to Path_extend. The Animations flag
 * carries state between calls, so the next call can first reset every path to opaque red with Tag
 * "Stop".
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    public partial class UC_Panel_7B45_2 : UserControl
    {
        /// <summary>
        /// One storyboard slot per area. The Lighting effect fills slots 0 to 4 by area, and the
        /// other storyboard effects reuse slot 0. Every call to SetStyleEffect stops all non-null
        /// slots before doing anything else.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[5];
        /// <summary>
        /// Milliseconds that Thread.Sleep blocks the calling thread. The method sets properties on
        /// WPF elements, so it runs on their dispatcher thread, and each pause also stalls the UI.
        /// </summary>
        int SleepTime = 100;

        /// <summary>
        /// Set when a panel-wide effect starts: a non-Lighting storyboard, CPU temperature or
        /// music. The next call in either branch sees it, tags every path "Stop", paints them
        /// opaque red and clears it.
        /// </summary>
        bool Animations = false;

        /// <summary>
        /// Holds the last Style looked up by name in the general branch. It is null when no Style
        /// resource has that name, and then only the fills change.
        /// </summary>
        Style StyleResource = null; 

        /// <summary>
        /// Indexed by In_StyleIndex from 0 to 16; any other index throws IndexOutOfRangeException.
        /// Names with the plural prefix "Animations" take the storyboard branch. "Animation_"
        /// names, including indices 12 to 16 that all read Animation_Music, take the Style branch.
        /// The names are also the resource keys.
        /// </summary>
        string[] ItemStylesName = {"Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animations_Marquee", "Animations_Meteor", "Animations_Stack", "Animations_Rainbow", "Animations_Lighting", "Animation_CPUTemp", "Animation_Random", "Animation_Music",
                                   "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music"};

        public UC_Panel_7B45_2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue must hold at least three bytes, read as red, green and blue. With
        /// In_AllArea true, In_Area is still checked against the upper bound, but no all-area path
        /// reads it.
        /// </summary>
        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, Byte[] In_ColorValue)
        {
            // Only the areas 0..4 can index Array_Storyboard and the switch cases. A negative area
            // is let through here, and only the checks in the general branch and the single-area
            // Lighting branch filter it.
            if (In_Area > 4) return;

            // Stopping every slot first means a new effect never runs on top of the previous
            // storyboards, even when the call returns early later on.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }

            // Alpha used for every fill. Only pure black turns a colour off: (0,0,0) gives a fully
            // transparent brush, while (0,0,1) already gives alpha 255.
            Byte Visibility = 255;
            if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0) Visibility = 0;

            // IndexOf == 0 works as a prefix test. "Animations_Marquee" matches, but
            // "Animation_Off" does not because it lacks the s.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0) // 走馬燈、拖尾、其他特效
            {

                Thread.Sleep(SleepTime);

                // For Marquee, Meteor and Stack (indices 5 to 7), all eleven paths are painted in
                // the requested colour before the storyboard starts. Rainbow and Lighting keep the
                // fills they already have.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                
                }

                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    
                    // Leaving a panel-wide effect: every path is tagged "Stop" and repainted
                    // opaque red before the per-area storyboards start. The Lighting branch never
                    // sets the flag back to true.
                    if (Animations == true)
                    {
                        //Stop all Animations Object (No reset to default color) in VGA Area.
                        Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path_extend.Tag = "Stop";
                                                      
                        Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = Path9.Fill = Path10.Fill = Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Animations = false;
                    }
                    
                    // Lighting storyboards are keyed by name plus an area suffix. All-area starts
                    // "Animations_Lighting_0" through "Animations_Lighting_4" in turn and skips
                    // any key that has no storyboard resource.
                    if (In_AllArea)
                    {
                        //Use Allarea animation and start.
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = (TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i) as Storyboard);
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Begin();                               
                            }

                        }
                        return;
                    }
                    else
                    {
                        //Set specific parts to run proprietary animation
                        switch (In_Area)
                        {
                            // Only the paths of the chosen area are tagged "Stop"; the other areas
                            // keep their current tags.
                            case 0:
                                Path6.Tag = "Stop";
                                break;

                            case 1:
                                Path1.Tag = "Stop";
                                break;

                            case 2:
                                Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = "Stop";
                                break;

                            case 3:
                                Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = "Stop";
                                break;

                            case 4:
                                Path_extend.Tag = "Stop";
                                break;
                        }

                       
                        // A negative area passes the switch untouched and must leave here before
                        // it is used as an array index. Example: area 2 tags Path7 to Path10
                        // "Stop", then looks up "Animations_Lighting_2", stores it in slot 2 and
                        // begins it.
                        if (In_Area < 0) return;
                        Array_Storyboard[In_Area] = (TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area) as Storyboard);
                        if (Array_Storyboard[In_Area] != null)
                        {
                            //Start specific parts animation.
                            Array_Storyboard[In_Area].Begin();
                            
                        }
                        return;
                    }
                }
                else
                {
                    // The flag is set before the lookup. Even when no storyboard has that name,
                    // the next call still resets the panel to red.
                    Animations = true;
                    // One storyboard covers the whole panel here, so In_Area and In_AllArea have
                    // no effect on these effects.
                    Array_Storyboard[0] = (TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard);
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                        return;
                    }
                }
                
            }
            else
            {

                // The resource is resolved as a Style, not a Storyboard. A missing key, or a
                // resource of another type, gives null and leaves only the colour change.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style; // 一般特效
                // The same panel-wide reset as in the Lighting branch. It undoes whatever a
                // previous CPU temperature, music or storyboard effect left on the paths.
                if (Animations == true)
                {
                    Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path_extend.Tag = "Stop";                                   

                    Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = Path9.Fill = Path10.Fill = Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Animations = false;
                }

                // CPU temperature and music effects always cover all areas, whatever In_AllArea
                // says, and they mark the panel so the next call resets it.
                if(ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp"))
                {
                    Animations = true;
                    In_AllArea = true;
                }
                if(ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }
                
                // All paths go to "Stop" before the pause and to "Start" only after the new Style
                // is in place. When no Style is found, they stay "Stop" and only get the new fill.
                if (In_AllArea)
                {
                    Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path_extend.Tag = "Stop";
                    Thread.Sleep(SleepTime);
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (StyleResource != null)
                    {
                        Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = Path9.Style = Path10.Style = Path_extend.Style = StyleResource;
                        Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path_extend.Tag = "Start";
                    }
                    
                }
                else if (In_Area > -1)
                {
                    // Single-area styling, reached only for an In_Area of 0 or more. Each case
                    // repaints its area's paths. Then, only when a Style was found, it tags them
                    // "Stop", waits SleepTime, swaps the Style in and tags them "Start".
                    switch (In_Area)
                    {
                        case 0:
                            Path6.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path6.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path6.Style = StyleResource;
                                Path6.Tag = "Start";
                            }
                            break;

                        case 1:
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;

                        case 2:
                            // Area 2 has four paths that share one brush instance, unlike the
                            // all-area branch, which makes a new brush for each path.
                            Path7.Fill = Path8.Fill = Path9.Fill = Path10.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path7.Style = Path8.Style = Path9.Style = Path10.Style =  StyleResource;
                                Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = "Start";
                            }
                            break;

                        case 3:
                            // Area 3 likewise shares one brush across Path2 to Path5.
                            Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path2.Style = Path3.Style = Path4.Style = Path5.Style = StyleResource;
                                Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = "Start";
                            }
                            break;

                        case 4:
                            Path_extend.Fill = new SolidColorBrush(Color.FromArgb(Visibility, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_extend.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path_extend.Style = StyleResource;
                                Path_extend.Tag = "Start";
                            }
                            break;
                    }
                }                
            }
        }

        
    }
}
