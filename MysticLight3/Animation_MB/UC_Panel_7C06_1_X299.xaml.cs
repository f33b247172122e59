/*
 * Drives a board-diagram panel with six selectable zones, each a radio button paired with a
 * highlight rectangle, plus a set of lighting preview paths. Mouse enter, mouse leave and check
 * events store a zone index in shared static fields on App and then invoke a host-supplied
 * callback. The public Set…Style methods read those same App fields, so they act on whatever index
 * the last event stored. SetStyleEffect maps a style index to a named resource. It either runs
 * storyboards or applies a Style and fill color to one area or to all of them, with the Animations
 * flag and Array_Storyboard carrying state from one call to the next.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MysticLight3.Animation_MB
{
	public partial class UC_Panel_7C06_1_X299 : UserControl, IComponentConnector
	{

		/// <summary>
		/// Builds two parallel lists in the same order, so a zone index from 0 to 5 picks both its
		/// radio button and its highlight rectangle. The index is also stored as a string in each
		/// button's Tag, and the mouse handlers parse it back from there.
		/// </summary>
		public UC_Panel_7C06_1_X299()
		{
			this.InitializeComponent();
			this.listRest.Add(this.Rect1);
			this.listRest.Add(this.Rect2);
			this.listRest.Add(this.Rect3);
			this.listRest.Add(this.Rect4);
			this.listRest.Add(this.Rect5);
			this.listRest.Add(this.Rect6);
			this.listRadio.Add(this.PCH);
			this.listRadio.Add(this.IOCover);
			this.listRadio.Add(this.JRGB);
			this.listRadio.Add(this.JRAINBOW1);
			this.listRadio.Add(this.JRAINBOW2);
			this.listRadio.Add(this.JCORSAIR_STRIP);
			for (int i = 0; i < this.listRadio.Count; i++)
			{
				this.listRadio[i].Tag = i.ToString();
				this.listRadio[i].MouseEnter += new MouseEventHandler(this.UC_Panel_7C06_1_X299_MouseEnter);
				this.listRadio[i].MouseLeave += new MouseEventHandler(this.UC_Panel_7C06_1_X299_MouseLeave);
				this.listRadio[i].Checked += new RoutedEventHandler(this.UC_Panel_7C06_1_X299_Checked);
			}
		}

		/// <summary>
		/// Maps the button name to a zone index from 0 to 5 in App.iCheckedCallBackIndex and
		/// invokes CheckedCallback. The callback is called directly, so it must be assigned before
		/// any button can be checked.
		/// </summary>
		private void UC_Panel_7C06_1_X299_Checked(object sender, RoutedEventArgs e)
		{
			string name = (sender as RadioButton).Name;
			if (name == "PCH")
			{
				App.iCheckedCallBackIndex = 0;
				this.CheckedCallback();
				return;
			}
			if (name == "IOCover")
			{
				App.iCheckedCallBackIndex = 1;
				this.CheckedCallback();
				return;
			}
			if (name == "JRGB")
			{
				App.iCheckedCallBackIndex = 2;
				this.CheckedCallback();
				return;
			}
			if (name == "JRAINBOW1")
			{
				App.iCheckedCallBackIndex = 3;
				this.CheckedCallback();
				return;
			}
			if (name == "JRAINBOW2")
			{
				App.iCheckedCallBackIndex = 4;
				this.CheckedCallback();
				return;
			}
			// If the stored index is already 6, 7 or 8, checking this button changes nothing and
			// invokes no callback. SetCheckedStyle checks this same button for indices 5 to 8, so
			// those higher indices survive the Checked event it raises instead of being
			// overwritten with 5.
			if (name == "JCORSAIR_STRIP")
			{
				if (App.iCheckedCallBackIndex <= 5 || App.iCheckedCallBackIndex > 8)
				{
					App.iCheckedCallBackIndex = 5;
					this.CheckedCallback();
					return;
				}
			}
			else
			{
				// Any name not matched above stores 5 without invoking the callback.
				App.iCheckedCallBackIndex = 5;
			}
		}

		/// <summary>
		/// Parses the index that the constructor wrote into Tag, so SetMouseLeaveStyle knows which
		/// zone to restore, then invokes the leave callback.
		/// </summary>
		private void UC_Panel_7C06_1_X299_MouseLeave(object sender, MouseEventArgs e)
		{
			App.iLeaveCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
			this.MouseLeaveCallback();
		}

		/// <summary>
		/// Works the same way as the leave handler, but feeds App.iEnterCallBackIndex and the enter
		/// callback.
		/// </summary>
		private void UC_Panel_7C06_1_X299_MouseEnter(object sender, MouseEventArgs e)
		{
			App.iEnterCallBackIndex = Convert.ToInt32((sender as RadioButton).Tag);
			this.MouseEnterCallback();
		}

		/// <summary>
		/// Indices above 8 are ignored, and 5 to 8 all share the last rectangle. For example, index
		/// 7 sets listRest[5] to 0.2, while index 2 sets listRest[2].
		/// </summary>
		public void SetMouseEnterStyle()
		{
			if (App.iEnterCallBackIndex > 8)
			{
				return;
			}
			if (App.iEnterCallBackIndex >= 5)
			{
				this.listRest[5].Opacity = 0.2;
				return;
			}
			this.listRest[App.iEnterCallBackIndex].Opacity = 0.2;
		}

		/// <summary>
		/// Restores a zone after hover. Opacity 0.1 keeps a faint mark on a checked zone and 0.0
		/// hides the mark on an unchecked one, using the same folding of 5 to 8 onto slot 5.
		/// IsChecked is read through Value, so the button must hold true or false.
		/// </summary>
		public void SetMouseLeaveStyle()
		{
			if (App.iLeaveCallBackIndex > 8)
			{
				return;
			}
			if (App.iLeaveCallBackIndex >= 5)
			{
				RadioButton toggleButton = this.listRadio[5];
				bool? isChecked = toggleButton.IsChecked;
				if (isChecked.Value)
				{
					this.listRest[5].Opacity = 0.1;
					return;
				}
				this.listRest[5].Opacity = 0.0;
				return;
			}
			else
			{
				RadioButton toggleButton2 = this.listRadio[App.iLeaveCallBackIndex];
				bool? isChecked = toggleButton2.IsChecked;
				if (isChecked.Value)
				{
					this.listRest[App.iLeaveCallBackIndex].Opacity = 0.1;
					return;
				}
				this.listRest[App.iLeaveCallBackIndex].Opacity = 0.0;
				return;
			}
		}

		/// <summary>
		/// An index above 8 clears every selection. Otherwise the matching button is checked, with
		/// 5 to 8 folded onto the last one, and then all hover rectangles are zeroed. Checking a
		/// button that was unchecked raises its Checked event, which runs the handler above and may
		/// invoke CheckedCallback again.
		/// </summary>
		public void SetCheckedStyle()
		{
			if (App.iCheckedCallBackIndex > 8)
			{
				this.ClearAllRect();
				return;
			}
			if (App.iCheckedCallBackIndex >= 5)
			{
				this.listRadio[5].IsChecked = new bool?(true);
			}
			else
			{
				this.listRadio[App.iCheckedCallBackIndex].IsChecked = new bool?(true);
			}
			foreach (Rectangle rectangle in this.listRest)
			{
				rectangle.Opacity = 0.0;
			}
		}

		/// <summary>
		/// The three callbacks take no arguments, and their return values are discarded. The event
		/// handlers invoke them without a null check, so each must be set before its event can
		/// fire.
		/// </summary>
		public Func<object> MouseEnterCallback
		{
			get
			{
				return this.mouse_enter_Callback;
			}
			set
			{
				this.mouse_enter_Callback = value;
			}
		}

		public Func<object> MouseLeaveCallback
		{
			get
			{
				return this.mouse_leave_Callback;
			}
			set
			{
				this.mouse_leave_Callback = value;
			}
		}

		public Func<object> CheckedCallback
		{
			get
			{
				return this.checked_Callback;
			}
			set
			{
				this.checked_Callback = value;
			}
		}

		/// <summary>
		/// Unchecking raises no Checked event, so this resets the view without calling
		/// CheckedCallback.
		/// </summary>
		public void ClearAllRect()
		{
			foreach (Rectangle rectangle in this.listRest)
			{
				rectangle.Opacity = 0.0;
			}
			foreach (RadioButton radioButton in this.listRadio)
			{
				radioButton.IsChecked = new bool?(false);
			}
		}

		/// <summary>
		/// In_Area picks a path group and the matching Array_Storyboard slot: 0 is Path, 1 is Path1
		/// to Path3, 2 is Path4. In_StyleIndex indexes ItemStylesName, and In_ColorValue supplies
		/// red, green and blue in its first three bytes.
		/// </summary>
		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			// Area 7 with style 14 is remapped to 29 (Animations_ColorRing), the only style that
			// passes the next guard for areas above 2. For example, area 7 with style 4 returns at
			// that guard without changing anything.
			if (In_Area == 7 && In_StyleIndex == 14)
			{
				In_StyleIndex = 29;
			}
			if (In_Area > 2 && In_StyleIndex != 29)
			{
				return;
			}
			// Alpha is 255 unless the color is exactly black, in which case the fill becomes fully
			// transparent rather than dark. For example, (0,0,0) gives ARGB(0,0,0,0), while
			// (0,0,1) gives an opaque fill.
			byte b = byte.MaxValue;
			if (In_ColorValue[0] == 0 && In_ColorValue[1] == 0 && In_ColorValue[2] == 0)
			{
				b = 0;
			}
			this.Animation.Visibility = Visibility.Hidden;
			// IndexOf returning 0 means the name starts with "Animations". Storyboard-driven
			// styles therefore take this branch, and names beginning "Animation_" take the Style
			// branch below.
			if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
			{
				Thread.Sleep(this.SleepTime);
				// Only Meteor, Stack, Energy and JCORSAIR_Marquee recolor fixed paths here. The
				// excluded styles, and any other Animations name, leave path fills unchanged here.
				if (!this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_ColorRing") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_Planetary") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_DoubleMeteor") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Blink") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Clock") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorPulse") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorShift") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorWave") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_RainbowWave") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Visor"))
				{
					string text = this.ItemStylesName[In_StyleIndex];
					if (text != null)
					{
						if (!(text == "Animations_Meteor"))
						{
							if (!(text == "Animations_Stack"))
							{
								if (!(text == "Animations_Energy"))
								{
									if (text == "Animations_JCORSAIR_Marquee")
									{
										this.Path22.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
										this.Path23.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
										this.Path24.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
										this.Path25.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
										this.Path26.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
									}
								}
								else
								{
									this.Energy.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
								}
							}
							else
							{
								this.Path6.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
								this.Path11.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							}
						}
						else
						{
							this.Path6.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							this.Path11.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						}
					}
				}
				// Lighting and Rainbow run one storyboard per area, found by the style name plus
				// an area suffix, for example Animations_Rainbow_1 for area 1.
				if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") || this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow"))
				{
					// If a whole-control animation was running, all storyboards are stopped first.
					// The five paths are reset to opaque red with the Animation_NoAnimation style,
					// and Tag is toggled to Stop and then Start around the change before the flag
					// is cleared.
					if (this.Animations)
					{
						for (int i = 0; i < this.Array_Storyboard.Length; i++)
						{
							if (this.Array_Storyboard[i] != null)
							{
								this.Array_Storyboard[i].Stop();
							}
						}
						this.Path.Tag = "Stop";
						this.Path1.Tag = "Stop";
						this.Path2.Tag = "Stop";
						this.Path3.Tag = "Stop";
						this.Path4.Tag = "Stop";
						this.Path.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
						this.Path1.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
						this.Path2.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
						this.Path3.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
						this.Path4.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
						this.Path.Tag = "Start";
						this.Path1.Tag = "Start";
						this.Path2.Tag = "Start";
						this.Path3.Tag = "Start";
						this.Path4.Tag = "Start";
						this.Animations = false;
					}
					if (In_AllArea)
					{
						for (int i = 0; i < this.Array_Storyboard.Length; i++)
						{
							// Every slot is replaced, so a missing resource leaves that slot null,
							// and it is skipped on the next stop loop.
							this.Array_Storyboard[i] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard);
							if (this.Array_Storyboard[i] != null)
							{
								this.Array_Storyboard[i].Begin();
							}
						}
						return;
					}
					// Negative areas return here. Areas above 2 cannot reach this point, because
					// only style 29 passes the earlier guard for them, and style 29 is neither
					// Lighting nor Rainbow.
					if (In_Area < 0) return;
					int num = In_Area;
					if (num != 0)
					{
						if (num == 1)
						{
							this.Path1.Tag = "Stop";
							this.Path2.Tag = "Stop";
							this.Path3.Tag = "Stop";
						}
						else if (num == 2)
						{
							this.Path4.Tag = "Stop";
						}
					}
					else
					{
						this.Path.Tag = "Stop";
					}
					this.Array_Storyboard[In_Area] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard);
					if (this.Array_Storyboard[In_Area] != null)
					{
						this.Array_Storyboard[In_Area].Begin();
						return;
					}
				}
				else
				{
					// Animations_Default is played as the Rainbow storyboards on all three areas.
					if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Default"))
					{
						for (int i = 0; i < this.Array_Storyboard.Length; i++)
						{
							this.Array_Storyboard[i] = (base.TryFindResource("Animations_Rainbow_" + i.ToString()) as Storyboard);
							if (this.Array_Storyboard[i] != null)
							{
								this.Array_Storyboard[i].Begin();
							}
						}
						return;
					}
					// Any other Animations style stops all slots, then plays one storyboard named
					// exactly as the style from slot 0. It also sets Animations, so the next call
					// resets the paths first.
					for (int i = 0; i < this.Array_Storyboard.Length; i++)
					{
						if (this.Array_Storyboard[i] != null)
						{
							this.Array_Storyboard[i].Stop();
						}
					}
					this.Animations = true;
					this.Animation.Visibility = Visibility.Visible;
					this.Array_Storyboard[0] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard);
					if (this.Array_Storyboard[0] != null)
					{
						this.Array_Storyboard[0].Begin();
						return;
					}
				}
			}
			else
			{
				// Names beginning "Animation_" are applied as a Style resource. If the resource is
				// missing, StyleResource is null and only the fill colors change below.
				this.StyleResource = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
				if (this.Animations)
				{
					for (int i = 0; i < this.Array_Storyboard.Length; i++)
					{
						if (this.Array_Storyboard[i] != null)
						{
							this.Array_Storyboard[i].Stop();
						}
					}
					this.Path.Tag = "Stop";
					this.Path1.Tag = "Stop";
					this.Path2.Tag = "Stop";
					this.Path3.Tag = "Stop";
					this.Path4.Tag = "Stop";
					this.Path.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
					this.Path1.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
					this.Path2.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
					this.Path3.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
					this.Path4.Style = (base.TryFindResource("Animation_NoAnimation") as Style);
					this.Path.Tag = "Start";
					this.Path1.Tag = "Start";
					this.Path2.Tag = "Start";
					this.Path3.Tag = "Start";
					this.Path4.Tag = "Start";
					this.Animations = false;
				}
				// Animation_Music always covers all areas and sets Animations, so the following
				// call runs the reset block above.
				if (this.ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
				{
					this.Animations = true;
					In_AllArea = true;
				}
				if (In_AllArea)
				{
					for (int i = 0; i < this.Array_Storyboard.Length; i++)
					{
						if (this.Array_Storyboard[i] != null)
						{
							this.Array_Storyboard[i].Stop();
						}
					}
					this.Path.Tag = "Stop";
					this.Path1.Tag = "Stop";
					this.Path2.Tag = "Stop";
					this.Path3.Tag = "Stop";
					this.Path4.Tag = "Stop";
					// Blocks the calling thread for SleepTime milliseconds between marking the
					// paths Stop and applying the new fills and style.
					Thread.Sleep(this.SleepTime);
					this.Path.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					if (this.StyleResource != null)
					{
						this.Path.Style = this.StyleResource;
						this.Path1.Style = this.StyleResource;
						this.Path2.Style = this.StyleResource;
						this.Path3.Style = this.StyleResource;
						this.Path4.Style = this.StyleResource;
						this.Path.Tag = "Start";
						this.Path1.Tag = "Start";
						this.Path2.Tag = "Start";
						this.Path3.Tag = "Start";
						this.Path4.Tag = "Start";
						return;
					}
				}
				else if (In_Area > -1)
				{
					// Here the area is at most 2, since larger areas returned at the guard near
					// the top, and only that area's storyboard is stopped. For example, area 1
					// with style 4 (Animation_Breathing) and color (0,128,255) stops slot 1, fills
					// Path1 to Path3 with ARGB(255,0,128,255) and applies the Breathing style.
					if (this.Array_Storyboard[In_Area] != null)
					{
						this.Array_Storyboard[In_Area].Stop();
					}
					int num = In_Area;
					if (num <= 2)
					{
						switch (num)
						{
						case 0:
							this.Path.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							if (this.StyleResource != null)
							{
								this.Path.Tag = "Stop";
								Thread.Sleep(this.SleepTime);
								this.Path.Style = this.StyleResource;
								this.Path.Tag = "Start";
							}
							break;
						case 1:
							this.Path1.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							this.Path2.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							this.Path3.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							if (this.StyleResource != null)
							{
								this.Path1.Tag = "Stop";
								this.Path2.Tag = "Stop";
								this.Path3.Tag = "Stop";
								Thread.Sleep(this.SleepTime);
								this.Path1.Style = this.StyleResource;
								this.Path2.Style = this.StyleResource;
								this.Path3.Style = this.StyleResource;
								this.Path1.Tag = "Start";
								this.Path2.Tag = "Start";
								this.Path3.Tag = "Start";
							}
							break;
						case 2:
							this.Path4.Fill = new SolidColorBrush(Color.FromArgb(b, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
							if (this.StyleResource != null)
							{
								this.Path4.Tag = "Stop";
								Thread.Sleep(this.SleepTime);
								this.Path4.Style = this.StyleResource;
								this.Path4.Tag = "Start";
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Set while a storyboard animation or Animation_Music owns the paths. SetStyleEffect
		/// checks it to run the reset to red and Animation_NoAnimation before applying a different
		/// style.
		/// </summary>
		private bool Animations;

		/// <summary>
		/// The Style found for the current "Animation_" style index, reused within the same call by
		/// both the all-area and single-area branches.
		/// </summary>
		private Style StyleResource;

		private Func<object> mouse_enter_Callback;

		private Func<object> mouse_leave_Callback;

		private Func<object> checked_Callback;

		/// <summary>
		/// One storyboard slot per area from 0 to 2; slot 0 also holds storyboards that play across
		/// the whole control.
		/// </summary>
		private Storyboard[] Array_Storyboard = new Storyboard[3];

		/// <summary>
		/// Highlight rectangles, kept in the same order as listRadio so one index selects a
		/// matching pair.
		/// </summary>
		private List<Rectangle> listRest = new List<Rectangle>();

		private List<RadioButton> listRadio = new List<RadioButton>();

		/// <summary>
		/// Milliseconds passed to Thread.Sleep in SetStyleEffect.
		/// </summary>
		private int SleepTime = 10;

		/// <summary>
		/// Indexed by In_StyleIndex, so the order matters. Several names repeat: indices 1 and 29
		/// are both Animations_ColorRing, and 13 and 15 are both Animation_Music. A name starting
		/// with "Animations" selects the storyboard branch.
		/// </summary>
		private string[] ItemStylesName = new string[]
		{
			"Animation_Off","Animations_ColorRing","Animations_Meteor","Animations_Stack","Animation_Breathing","Animation_Flashing","Animation_Doubleflashing","Animation_NoAnimation","Animations_Lighting","Animation_CPUTemp","Animation_Random","Animation_MusicPOP","Animation_MusicPOP","Animation_Music","Animation_MusicPOP","Animation_Music","Animations_Planetary","Animations_DoubleMeteor","Animations_Energy","Animations_JCORSAIR_Blink","Animations_JCORSAIR_Clock","Animations_JCORSAIR_ColorPulse","Animations_JCORSAIR_ColorShift","Animations_JCORSAIR_ColorWave","Animations_JCORSAIR_Marquee","Animations_JCORSAIR_RainbowWave","Animations_JCORSAIR_Visor","Animations_RainbowFlashing","Animations_RainbowDoubleflashing","Animations_ColorRing"
		};
	}
}
