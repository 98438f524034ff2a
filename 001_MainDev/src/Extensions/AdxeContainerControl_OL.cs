/*
 * Extends the OBDELIX container for the "Ol" item types, choosing skin painters, padding, header
 * height, z-order, scroll bar placement and background painting by host version (AppVersion), item
 * type, form layout and whether the owner is an inspector. Initialize must run first because it
 * sets fIsInspector, newDesign and the cached background colour that the later layout and painting
 * overrides read. Padding and the v2010 reading pane tweaks depend on GetExistingLayouts, a bit
 * mask of neighbouring layouts that it builds from window rectangles or from a subclass message.
 * The file also holds a small event-args type and a translucent drag panel that is shown at a
 * given position next to its drag container.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using ObdelixOlItemType = ObroVik.Extensions.OBDELIXOlItemType;

namespace ObroVik.Extensions
{
	/// <summary>
	/// OBDELIXContainerControlOL
	/// </summary>
	[ComVisible(false)]
	public class OBDELIXContainerControlOL : OBDELIXContainerControl
	{
		/// <summary>
		/// Colour that BackColor returns outside the designer; Initialize and DoThemeChanged
		/// recompute it from the painter's window background.
		/// </summary>
		private Color backColor = SystemColors.Control;
		/// <summary>
		/// True when Initialize received the reading pane item type; it is reset on every
		/// Initialize call.
		/// </summary>
		private	bool fIsReadingPaneLayout = false;
        /// <summary>Creates a new OBDELIXContainerControlOL.</summary>
        public OBDELIXContainerControlOL() : base()
        {
        }
        /// <summary>Creates a new OBDELIXContainerControlOL.</summary>
        public OBDELIXContainerControlOL(OBDELIXForm owner) : base(owner)
        {
        }

		internal override void Initialize(int ItemType, System.IntPtr AHostHandle)
		{
			// Base initialisation runs first so that Owner, Painter and the layout queries used
			// below are ready.
			base.Initialize(ItemType, AHostHandle);
			fIsReadingPaneLayout = ItemType == (int)OBDELIXOlItemType.ObdelixOlReadingPane;
		    // Hosts from v2013 on always use the new design; older hosts keep whatever value
		    // newDesign already holds.
		    if (AppVersion >= OBDELIXHostVersion.v2013)
		        newDesign = true;
			fIsInspector = false;
			if (Owner != null)
				fIsInspector = this.Owner.IsInspector();
			// On v2013 the painter colour is replaced by white only for a non-inspector,
			// non-dock-layout pane that is not the navigation pane; all other cases keep the
			// painter colour.
			backColor = Painter.WndColor.Background;
			if (AppVersion == OBDELIXHostVersion.v2013)
			{
				if (!(!fIsInspector && !IsDockLayout()) || (ItemType == (int)OBDELIXOlItemType.ObdelixOlNavigationPane))
				{
				}
				else
				{
					backColor = Color.White;
				}
			}
		}
		internal override void DoThemeChanged()
		{
			base.DoThemeChanged();
			// Repeats the colour rule from Initialize so a theme change gives the same result as a
			// fresh initialisation.
			backColor = Painter.WndColor.Background;
			if (AppVersion == OBDELIXHostVersion.v2013)
			{
				if (!(!fIsInspector && !IsDockLayout()) || (ItemType == (int)OBDELIXOlItemType.ObdelixOlNavigationPane))
				{
				}
				else
				{
					backColor = Color.White;
				}
			}
		}
		public override Color BackColor
		{
			get
			{
				// The designer sees the ordinary stored colour, so the host-derived colour only
				// shows at run time; the setter writes to the base only and never changes the
				// cached field.
				if (this.DesignMode)
					return base.BackColor;
				return backColor;
			}
			set
			{
				base.BackColor = value;
			}
		}
		internal override SkinPainter CreatePainter(int hostVersion)
		{
			// Versions from v2016 upward share one painter; exactly v2013 gets its own; every
			// other version, including v2010 and v2007, falls back to SkinPainterOL.
			if (hostVersion >= (int)OBDELIXHostVersion.v2016)
				return new SkinPainterOL2016(this);
			else if (hostVersion == (int)OBDELIXHostVersion.v2013)
                return new SkinPainterOL2013(this);
			return new SkinPainterOL(this);
		}

		/// <summary>
		/// Empty override, so no pane offset is applied for this container.
		/// </summary>
		internal override void OffsetPanePosition()
		{
		}

		public override Padding Padding
		{
			get
			{
                // Base padding is the default result and is returned unchanged when there is no
                // owner, or when no version, item type or layout branch below matches.
                Padding padres = base.Padding;
                if (Owner == null)
                    return padres;
				OBDELIXWindowLayout formLayout = this.FormLayout;
				ObdelixItemType itemType = this.FormItemType;
			    // The layout mask is only queried in the new design; otherwise it stays 0, which
			    // makes every padLayout side 1.
			    int existingLayouts = NewDesign ? GetExistingLayouts() : 0;
                // Each padLayout side is 1 when the matching loLeft/loTop/loRight/loBottom bit is
                // clear and 0 when set; for example a mask holding only loLeft gives (0,1,1,1).
                Padding padLayout = new Padding(Convert.ToByte((existingLayouts & (int)OBDELIXLayoutsOL.loLeft) == 0), 
                    Convert.ToByte((existingLayouts & (int)OBDELIXLayoutsOL.loTop) == 0), 
                    Convert.ToByte((existingLayouts & (int)OBDELIXLayoutsOL.loRight) == 0), 
                    Convert.ToByte((existingLayouts & (int)OBDELIXLayoutsOL.loBottom) == 0));
				if (AppVersion == OBDELIXHostVersion.v2007)
				{
					// Inspector panes use the same offsets on every version: 5 on open sides, 6 on
					// top, 7 on bottom, and 0 on the side facing the docked edge.
					if (fIsInspector)
					{
						switch (formLayout)
						{
							case OBDELIXWindowLayout.Left:
								padres = new Padding(5, 6, 0, 7);
								break;
							case OBDELIXWindowLayout.Right:
								padres = new Padding(0, 6, 5, 7);
								break;
							case OBDELIXWindowLayout.Top:
								padres = new Padding(5, 6, 5, 0);
								break;
							case OBDELIXWindowLayout.Bottom:
								padres = new Padding(5, 0, 5, 7);
								break;
							case OBDELIXWindowLayout.Client:
                                // In the Client layout the bottom padding drops to 0 when
                                // IsClientLayout reports true.
                                if (IsClientLayout())
                                    padres = new Padding(5, 6, 5, 0);
                                else
								    padres = new Padding(5, 6, 5, 7);
								break;
						}
					}
					else
					{
						// On v2007 only task panes get a per-dock padding, with 1 pixel on the
						// side facing the docked edge and 3 elsewhere.
						if (itemType == ObdelixItemType.OfficeTaskPane)
						{
							switch (formLayout)
							{
								case OBDELIXWindowLayout.DockLeft:
									padres = new Padding(3, 3, 1, 3);
									break;
								case OBDELIXWindowLayout.DockRight:
									padres = new Padding(1, 3, 3, 3);
									break;
								case OBDELIXWindowLayout.DockTop:
									padres = new Padding(3, 3, 3, 1);
									break;
								case OBDELIXWindowLayout.DockBottom:
									padres = new Padding(3, 1, 3, 3);
									break;
							}
						}
					}
				}
				else if (AppVersion == OBDELIXHostVersion.v2010)
				{
					if (fIsInspector)
					{
						switch (formLayout)
						{
							case OBDELIXWindowLayout.Left:
							    padres = new Padding(5, 6, 0, 7);
								break;
							case OBDELIXWindowLayout.Right:
							    padres = new Padding(0, 6, 5, 7);
								break;
							case OBDELIXWindowLayout.Top:
							    padres = new Padding(5, 6, 5, 0);
								break;
							case OBDELIXWindowLayout.Bottom:
							    padres = new Padding(5, 0, 5, 7);
								break;
							case OBDELIXWindowLayout.Client:
                                if (IsClientLayout())
                                    padres = new Padding(5, 6, 5, 0);
                                else
							        padres = new Padding(5, 6, 5, 7);
								break;
						}
					}
					else
					{
						if (itemType == ObdelixItemType.OfficeTaskPane)
						{
							if (NewDesign)
							{
							    switch (formLayout)
							    {
							        case OBDELIXWindowLayout.DockLeft:
							            padres = new Padding(4, 4, 4, 5);
							            break;
							        case OBDELIXWindowLayout.DockRight:
							            padres = new Padding(4, 4, 4, 5);
							            break;
							        case OBDELIXWindowLayout.DockTop:
							            padres = new Padding(4, 4, 4, 4);
							            break;
							        case OBDELIXWindowLayout.DockBottom:
							            padres = new Padding(4, 4, 4, 5);
							            break;
							    }
							}
							else
							{
								switch (formLayout)
								{
									case OBDELIXWindowLayout.DockLeft:
										padres = new Padding(3, 3, 0, 6);
										break;
									case OBDELIXWindowLayout.DockRight:
										padres = new Padding(0, 3, 3, 6);
										break;
									case OBDELIXWindowLayout.DockTop:
										padres = new Padding(3, 3, 3, 0);
										break;
									case OBDELIXWindowLayout.DockBottom:
										padres = new Padding(3, 0, 3, 6);
										break;
								}
							}
						}
						else if (itemType == ObdelixItemType.OlNavigationPane)
						{
							if (NewDesign)
                                padres = new Padding(4, 0, 0, 5);
							else
								padres = new Padding(4, 0, 0, 6);
						}
						else if (itemType == ObdelixItemType.OlTodoBar)
						{
							if (NewDesign)
								padres = new Padding(0, 0, 0, 0);
							else
								padres = new Padding(0, 0, 0, 1);
						}
						else if (itemType == ObdelixItemType.OlReadingPane)
						{
							if (NewDesign)
							{
								switch (formLayout)
								{
									case OBDELIXWindowLayout.Left:
                                        // New-design reading pane: each side next to an existing
                                        // layout (padLayout 0) shrinks from 6 to 2; for example a
                                        // Left layout with a top neighbour gives (6,2,0,6).
                                        padres = new Padding(6, padLayout.Top == 1 ? 6 : 2, 0, padLayout.Bottom == 1 ? 6 : 2);
										break;
									case OBDELIXWindowLayout.Right:
                                        padres = new Padding(0, padLayout.Top == 1 ? 6 : 2, 6, padLayout.Bottom == 1 ? 6 : 2);
										break;
									case OBDELIXWindowLayout.Top:
                                        padres = new Padding(padLayout.Left == 1 ? 6 : 2, 6, padLayout.Right == 1 ? 6 : 2, 0);
										break;
									case OBDELIXWindowLayout.Bottom:
                                        padres = new Padding(padLayout.Left == 1 ? 6 : 2, 0, padLayout.Right == 1 ? 6 : 2, 6);
										break;
									case OBDELIXWindowLayout.Client:
                                        padres = new Padding(padLayout.Left == 1 ? 6 : 2, padLayout.Top == 1 ? 6 : 2, padLayout.Right == 1 ? 6 : 2, padLayout.Bottom == 1 ? 6 : 2);
										break;
								}
							}
						}
						else
						{
							if (NewDesign)
							{
								switch (formLayout)
								{
									case OBDELIXWindowLayout.Left:
                                        // Negative padding pulls the pane outward by one pixel; on
                                        // the left this only happens when no left layout exists
                                        // (padLayout.Left is 1).
                                        padres = new Padding(-1 * padLayout.Left, 0, 0, -1);
										break;
									case OBDELIXWindowLayout.Right:
										padres = new Padding(0, 0, -1, -1);
										break;
									case OBDELIXWindowLayout.Top:
                                        padres = new Padding(-1 * padLayout.Left, 0, -1 * padLayout.Right, 0);
										break;
									case OBDELIXWindowLayout.Bottom:
                                        padres = new Padding(-1 * padLayout.Left, 0, -1 * padLayout.Right, -1);
										break;
								}
							}
						}
					}
				}
				else if (AppVersion == OBDELIXHostVersion.v2013)
				{
					if (fIsInspector)
					{
						switch (formLayout)
						{
							case OBDELIXWindowLayout.Left:
							    padres = new Padding(5, 6, 0, 7);
								break;
							case OBDELIXWindowLayout.Right:
							    padres = new Padding(0, 6, 5, 7);
								break;
							case OBDELIXWindowLayout.Top:
							    padres = new Padding(5, 6, 5, 0);
								break;
							case OBDELIXWindowLayout.Bottom:
							    padres = new Padding(5, 0, 5, 7);
								break;
							case OBDELIXWindowLayout.Client:
                                padres = IsClientLayout() ? new Padding(5, 6, 5, 0) : new Padding(5, 6, 5, 7);
								break;
						}
					}
					else
					{
						switch (itemType)
						{
							case ObdelixItemType.OfficeTaskPane:
								switch (formLayout)
								{
									case OBDELIXWindowLayout.DockLeft:
										padres = new Padding(4, 4, 4, 5);
										break;
									case OBDELIXWindowLayout.DockRight:
										padres = new Padding(4, 4, 4, 5);
										break;
									case OBDELIXWindowLayout.DockTop:
										padres = new Padding(4, 4, 4, 4);
										break;
									case OBDELIXWindowLayout.DockBottom:
										padres = new Padding(4, 4, 4, 5);
										break;
								}
								break;
							case ObdelixItemType.OlNavigationPane:
								padres = new Padding(0, 2, 0, 4);
								break;
							case ObdelixItemType.OlTodoBar:
								padres = new Padding(0, 0, 0, 0);
								break;
							case ObdelixItemType.OlReadingPane:
								switch (formLayout)
								{
									case OBDELIXWindowLayout.Left:
										// Multipliers zero out a side whenever a neighbouring
										// layout exists; with only loTop set in the mask, the Left
										// layout gives (0,0,0,3).
										padres = new Padding(0, 8 * padLayout.Top, 0, 3 * padLayout.Bottom);
										break;
									case OBDELIXWindowLayout.Right:
										padres = new Padding(0, 8 * padLayout.Top, 4 * padLayout.Right, 3 * padLayout.Bottom);
										break;
									case OBDELIXWindowLayout.Top:
										padres = new Padding(0, 8 * padLayout.Top, 4 * padLayout.Right, 4 * padLayout.Bottom);
										break;
									case OBDELIXWindowLayout.Bottom:
										padres = new Padding(0, 4 * padLayout.Top, 4 * padLayout.Right, 3 * padLayout.Bottom);
										break;
									case OBDELIXWindowLayout.Client:
										// In the Client layout the top stays at 8 whatever the
										// mask holds; only the right and bottom depend on
										// neighbours.
										padres = new Padding(0, 8, 4 * padLayout.Right, 3 * padLayout.Bottom);
										break;
								}
								break;
							default:
								switch (formLayout)
								{
									case OBDELIXWindowLayout.Left:
										padres = new Padding(2, 4, 2, 4);
										break;
									case OBDELIXWindowLayout.Right:
										padres = new Padding(2, 4, 2, 4);
										break;
									case OBDELIXWindowLayout.Top:
										// Top and Bottom layouts keep a 4 pixel right edge only
										// when nothing is docked to the right.
										padres = new Padding(2, 4, 4 * padLayout.Right, 2);
										break;
									case OBDELIXWindowLayout.Bottom:
                                        padres = new Padding(2, 4, 4 * padLayout.Right, 4);
										break;
									case OBDELIXWindowLayout.Client:
                                        padres = new Padding(4 * padLayout.Left, 0, 4 * padLayout.Right, 4 * padLayout.Bottom);
										break;
								}
								break;
						}
					}
				}
				else
				{
					if (AppVersion >= OBDELIXHostVersion.v2016)
					{
						// From v2016 on the rules match v2013 except the navigation pane top (0
						// instead of 2), the 7 pixel reading pane bottoms and the 2 pixel left
						// edge in the Right layout.
						if (fIsInspector)
						{
							switch (formLayout)
							{
								case OBDELIXWindowLayout.Left:
									padres = new Padding(5, 6, 0, 7);
									break;
								case OBDELIXWindowLayout.Right:
									padres = new Padding(0, 6, 5, 7);
									break;
								case OBDELIXWindowLayout.Top:
									padres = new Padding(5, 6, 5, 0);
									break;
								case OBDELIXWindowLayout.Bottom:
									padres = new Padding(5, 0, 5, 7);
									break;
								case OBDELIXWindowLayout.Client:
                                    padres = IsClientLayout() ? new Padding(5, 6, 5, 0) : new Padding(5, 6, 5, 7);
									break;
							}
						}
						else
						{
							switch (itemType)
							{
								case ObdelixItemType.OfficeTaskPane:
									switch (formLayout)
									{
										case OBDELIXWindowLayout.DockLeft:
											padres = new Padding(4, 4, 4, 5);
											break;
										case OBDELIXWindowLayout.DockRight:
											padres = new Padding(4, 4, 4, 5);
											break;
										case OBDELIXWindowLayout.DockTop:
											padres = new Padding(4, 4, 4, 4);
											break;
										case OBDELIXWindowLayout.DockBottom:
											padres = new Padding(4, 4, 4, 5);
											break;
									}
									break;
								case ObdelixItemType.OlNavigationPane:
									padres = new Padding(0, 0, 0, 4);
									break;
								case ObdelixItemType.OlTodoBar:
									padres = new Padding(0, 0, 0, 0);
									break;
								case ObdelixItemType.OlReadingPane:
									switch (formLayout)
									{
										case OBDELIXWindowLayout.Left:
											padres = new Padding(0, 8 * padLayout.Top, 0, 7 * padLayout.Bottom);
											break;
										case OBDELIXWindowLayout.Right:
											padres = new Padding(2, 8 * padLayout.Top, 4 * padLayout.Right, 7 * padLayout.Bottom);
											break;
										case OBDELIXWindowLayout.Top:
											padres = new Padding(0, 8 * padLayout.Top, 4 * padLayout.Right, 4 * padLayout.Bottom);
											break;
										case OBDELIXWindowLayout.Bottom:
                                            padres = new Padding(0, 4 * padLayout.Top, 4 * padLayout.Right, 7 * padLayout.Bottom);
											break;
										case OBDELIXWindowLayout.Client:
                                            padres = new Padding(0, 8, 4 * padLayout.Right, 3 * padLayout.Bottom);
											break;
									}
									break;
								default:
									switch (formLayout)
									{
										case OBDELIXWindowLayout.Left:
											padres = new Padding(2, 4, 2, 4);
											break;
										case OBDELIXWindowLayout.Right:
											padres = new Padding(2, 4, 2, 4);
											break;
										case OBDELIXWindowLayout.Top:
											padres = new Padding(2, 4, 4 * padLayout.Right, 2);
											break;
										case OBDELIXWindowLayout.Bottom:
                                            padres = new Padding(2, 4, 4 * padLayout.Right, 4);
											break;
										case OBDELIXWindowLayout.Client:
                                            padres = new Padding(4 * padLayout.Left, 0, 4 * padLayout.Right, 4 * padLayout.Bottom);
											break;
									}
									break;
							}
						}
					}
				}
                
				return padres;
			}
		}

		internal override IntPtr PositionInZOrder
		{
			get
			{
				// On v2010 every non-hidden pane is sent to the bottom of the z-order; on v2007
				// only Top-layout panes other than the reading pane are; otherwise the base
				// position is used.
				if (AppVersion == OBDELIXHostVersion.v2010)
				{
					if (!IsHiddenState())
						return (IntPtr)WindowsAPI.HWND_BOTTOM;
				}
				else if (AppVersion == OBDELIXHostVersion.v2007)
				{
					if (FormLayout == OBDELIXWindowLayout.Top && FormItemType != ObdelixItemType.OlReadingPane)
					{
						return (IntPtr)WindowsAPI.HWND_BOTTOM;
					}
				}
				return base.PositionInZOrder;
			}
		}

		internal override bool EnableSeparator()
		{
			// Separators are on by default; in the new design v2007 turns them off, but a
			// minimized pane then shows one only when its pane layout is vertical, overriding the
			// v2007 rule.
			bool res = true;
			if (NewDesign)
			{
				if (AppVersion == OBDELIXHostVersion.v2007)
					res = false;
			    if (IsMinimizedState())
					res = (PaneLayout == ObdelixPaneLayout.plVertical);
			}
			return res;
		}

		internal override int HeaderHeight
		{
			get
			{
				// Zero means no version rule applied, and the final check then falls back to the
				// base header height.
				int newHeaderHeight = 0;
				bool bDockLayout = IsDockLayout();
				bool bIsMinState = IsMinimizedState();
				if (AppVersion == OBDELIXHostVersion.v2007)
				{
					if (bDockLayout)
					{
						// A v2007 dock pane starts at 28 DPI-scaled units in the new design, and
						// the minimized size replaces it: 70 when horizontal, 42 when vertical.
						if (NewDesign)
							newHeaderHeight = GetDPISize(28);
						if (bIsMinState)
						{
							int sizeH = (PaneLayout == ObdelixPaneLayout.plHorizontal) ? 70 : 42;
							newHeaderHeight = GetDPISize(sizeH);
						}
					}
				}
				else if (AppVersion == OBDELIXHostVersion.v2010)
				{
					if (bDockLayout && bIsMinState)
					{
						// v2010 only changes the header for minimized dock panes, for example 66
						// scaled units when the pane layout is horizontal.
						int sizeH = (PaneLayout == ObdelixPaneLayout.plHorizontal) ? 66 : 26;
						newHeaderHeight = GetDPISize(sizeH);
					}
				}
			    else if (AppVersion >= OBDELIXHostVersion.v2013)
			    {

			        // From v2013 on a 23-unit header is the default, replaced by 72 (horizontal)
			        // or 24 (vertical) when a dock pane is minimized.
			        newHeaderHeight = GetDPISize(23);
			        if (bDockLayout && bIsMinState)
			        {
			            int sizeH = (PaneLayout == ObdelixPaneLayout.plHorizontal) ? 72 : 24;
			            newHeaderHeight = GetDPISize(sizeH);
			        }
				}
				if (newHeaderHeight <= 0)
					newHeaderHeight = base.HeaderHeight;
				return newHeaderHeight;
			}
			set
			{
				base.HeaderHeight = value;
			}
		}

		internal override void GetButtonSize(OBDELIXDrawControlType kind, ref int AWidth, ref int AHeight)
		{
			// Base sizes are computed first; only the width of the Minimize button on a minimized
			// v2007 dock pane in the new design is replaced, by the 28-unit header height less 2
			// pixels.
			base.GetButtonSize(kind, ref AWidth, ref AHeight);
			if (NewDesign)
			{
				if ((AppVersion == OBDELIXHostVersion.v2007) && (kind == OBDELIXDrawControlType.Minimize))
				{
					if (IsDockMinimizedState())
						AWidth = GetDPISize(28) - 2;
				}
			}
		}

		internal override int GetExistingLayouts()
		{
			// The result is a bit mask of OBDELIXLayoutsOL flags; it stays 0 for inspectors, for
			// versions before v2010, and when no neighbour is found.
			int darr = 0;
			if (!fIsInspector)
			{
				if (AppVersion == OBDELIXHostVersion.v2010)
				{
					OBDELIXWindowLayout curLayout = FormLayout;
					if (ItemType == (int)OBDELIXOlItemType.ObdelixOlReadingPane)
					{
						if (this.AppWindow != null)
						{
							WindowsAPI.RECT wnd;
							// The host parent's screen rectangle is the reference, and the pane's
							// ScreenPos is shifted by its top-left so both rectangles share one
							// coordinate space.
							WindowsAPI.GetWindowRect(this.AppWindow.Parent, out wnd);
							WindowsAPI.RECT ind = new WindowsAPI.RECT();
							WindowsAPI.WindowPosToRect(this.ScreenPos, ref ind);
							WindowsAPI.OffsetRect(ref ind, wnd.Left, wnd.Top);
							// Edges more than 2 pixels apart count as having a neighbour there;
							// for example a Left pane whose top is 40 pixels below the parent's
							// top sets loTop.
							int b = 2;
							switch (curLayout)
							{
								case OBDELIXWindowLayout.Left:
								case OBDELIXWindowLayout.Right:
									if (Math.Abs(wnd.Top - ind.Top) > b)
										darr |= (int)OBDELIXLayoutsOL.loTop;
									if (Math.Abs(wnd.Bottom - ind.Bottom) > b)
										darr |= (int)OBDELIXLayoutsOL.loBottom;
									break;
								case OBDELIXWindowLayout.Top:
								case OBDELIXWindowLayout.Bottom:
									if (Math.Abs(wnd.Left - ind.Left) > b)
										darr |= (int)OBDELIXLayoutsOL.loLeft;
									if (Math.Abs(wnd.Right - ind.Right) > b)
										darr |= (int)OBDELIXLayoutsOL.loRight;
									break;
								case OBDELIXWindowLayout.Client:
									if (Math.Abs(wnd.Top - ind.Top) > b)
										darr |= (int)OBDELIXLayoutsOL.loTop;
									if (Math.Abs(wnd.Bottom - ind.Bottom) > b)
										darr |= (int)OBDELIXLayoutsOL.loBottom;
									if (Math.Abs(wnd.Left - ind.Left) > b)
										darr |= (int)OBDELIXLayoutsOL.loLeft;
									if (Math.Abs(wnd.Right - ind.Right) > b)
										darr |= (int)OBDELIXLayoutsOL.loRight;
									break;
							}
						}
					}
					else
					{
						if ((curLayout == OBDELIXWindowLayout.Top) || (curLayout == OBDELIXWindowLayout.Bottom) ||
							(curLayout == OBDELIXWindowLayout.Client))
						{
							// The current window procedure is called directly with
							// msgExistsLayout; a reply of 77 to wParam 1 means a left layout
							// exists and to wParam 2 a right one.
							System.IntPtr old = WindowsAPI.GetWindowLongCheckUnicode(AppWindow.Handle, WindowsAPI.GWL_WNDPROC);
							if (WindowsAPI.CallWindowProc(old, AppWindow.Handle,
								(int)SubclassMessages.msgExistsLayout, (IntPtr)1, IntPtr.Zero) == (IntPtr)77)
								darr |= (int)OBDELIXLayoutsOL.loLeft;
							if (WindowsAPI.CallWindowProc(old, AppWindow.Handle,
								(int)SubclassMessages.msgExistsLayout, (IntPtr)2, IntPtr.Zero) == (IntPtr)77)
								darr |= (int)OBDELIXLayoutsOL.loRight;
						}
					}
				}
			    else if (AppVersion >= OBDELIXHostVersion.v2013)
			    {
			        OBDELIXWindowLayout curLayout = FormLayout;
			        // From v2013 the reading pane has no geometric check; every non-inspector Top,
			        // Bottom or Client pane uses the same message query.
			        if ((curLayout == OBDELIXWindowLayout.Top) || (curLayout == OBDELIXWindowLayout.Bottom) || (curLayout == OBDELIXWindowLayout.Client))
			        {
			            System.IntPtr old = WindowsAPI.GetWindowLongCheckUnicode(AppWindow.Handle, WindowsAPI.GWL_WNDPROC);
			            if (WindowsAPI.CallWindowProc(old, AppWindow.Handle, (int) SubclassMessages.msgExistsLayout,(IntPtr) 1, IntPtr.Zero) == (IntPtr) 77)
			                darr |= (int) OBDELIXLayoutsOL.loLeft;
			            if (WindowsAPI.CallWindowProc(old, AppWindow.Handle, (int) SubclassMessages.msgExistsLayout, (IntPtr) 2, IntPtr.Zero) == (IntPtr) 77)
			                darr |= (int) OBDELIXLayoutsOL.loRight;
			        }
			    }
			}
			return darr;
		}

		internal override System.Drawing.Point GetSkinPartOffset(ObdelixSkinPartKind kind)
		{
			if (AppVersion >= OBDELIXHostVersion.v2013)
			{
				if (kind == ObdelixSkinPartKind.Header)
				{
					// From v2013 the header skin is shifted one pixel right for horizontal panes
					// and one pixel down for vertical ones.
					return PaneLayout == ObdelixPaneLayout.plHorizontal ? new Point(1, 0) : new Point(0, 1);
				}
			}
			return base.GetSkinPartOffset(kind);
		}

		internal override WindowsAPI.RECT GetSuperGridArea(System.IntPtr hostHandle)
		{
			if (AppVersion >= OBDELIXHostVersion.v2013)
			{
				WindowsAPI.RECT res = new WindowsAPI.RECT();
                // Starts from the host's full window rectangle and narrows it by each visible
                // child of the recognised classes.
                WindowsAPI.GetWindowRect(hostHandle, out res);
				var Child = WindowsAPI.GetWindow(hostHandle, WindowsAPI.GW_CHILD);
				while (Child != System.IntPtr.Zero)
				{
					if (WindowsAPI.IsWindowVisible(Child))
					{
						var className = Utils.GetWindowClassName(Child);
						WindowsAPI.RECT act = new WindowsAPI.RECT();
						WindowsAPI.GetWindowRect(Child, out act);
						if (className == "NetUINativeHWNDHost")
						{
							// A NetUINativeHWNDHost child cuts off the side it is closer to: for a
							// host spanning 0..1000 and a child at 0..200, 0 < 800 so Left becomes
							// 200; the area's top may also move up to the child's top.
							if ((act.Left - res.Left) < res.Right - act.Right)
								res.Left = act.Right;
							else
								res.Right = act.Left;
							if (res.Top > act.Top)
								res.Top = act.Top;
						}
						else if (className == "AwesomeBar")
						{
							// An AwesomeBar child ends the area at its top edge.
							res.Bottom = act.Top;
						}
					}
					Child = WindowsAPI.GetWindow(Child, WindowsAPI.GW_HWNDNEXT);
				}
				return res;
			}
			else
				return base.GetSuperGridArea(hostHandle);
		}

		internal override bool ObdelixLockWindowUpdate(IntPtr HwndLock)
		{
			// Only hosts older than v2010 really lock window updates; newer hosts report success
			// without locking anything.
			if (AppVersion < OBDELIXHostVersion.v2010)
			{
				return WindowsAPI.APILockWindowUpdate(HwndLock);
			}
			return true;
		}

		internal override void UpdateAppScrollBar()
		{
			// Standard 17-pixel scroll bar thickness, scaled through GetDPISize(1).
			int scrSize = 17 * GetDPISize(1);
			var AppChildren = IntPtr.Zero;
			var Children = IntPtr.Zero;
			var IndChildren = IntPtr.Zero;
			WindowsAPI.RECT rct;
			Rectangle r, wr;
			int offset = 0;
			bool bHasVSrcoll = false;
			bool bHasHSrcoll = false;
			if (AppVersion >= OBDELIXHostVersion.v2010 && AppWindow != null)
			{
				// The inspector close button item never has its scroll bars moved.
				if (ItemType == (int)ObdelixOlItemType.ObdelixOlInspectorCloseButton)
					return;
				try
				{
					// A reply of 77 to msgExists from the old window procedure, or any exception
					// from the call, stops the update before any window is moved.
					if (WindowsAPI.CallWindowProc(AppWindow.OldWindowProc,
					  AppWindow.Handle, (int)SubclassMessages.msgExists, IntPtr.Zero, IntPtr.Zero) == (IntPtr)77)
						return;
				}
				catch (Exception)
				{
					return;
				}
				// Folder band offset in unscaled units: 1 from v2013, 36 on v2010.
				int vscrOffset = (AppVersion >= OBDELIXHostVersion.v2013) ? 1 : 36;
				AppChildren = WindowsAPI.GetWindow(AppWindow.Handle, WindowsAPI.GW_CHILD);
				while (AppChildren != IntPtr.Zero)
				{
					// Scans the children for NUIScrollbar windows; if several of one direction
					// exist, the last one found is kept.
					if (Utils.GetWindowClassName(AppChildren) == "NUIScrollbar")
						switch (WindowsAPI.GetScrollType(AppChildren))
						{
							case WindowsAPI.ScrollType.vertical:
								IndChildren = AppChildren;
								bHasVSrcoll = true;
								break;
							case WindowsAPI.ScrollType.horizontal:
								Children = AppChildren;
								bHasHSrcoll = true;
   								break;
						}
					AppChildren = WindowsAPI.GetWindow(AppChildren, WindowsAPI.GW_HWNDNEXT);
				}
				bool bWrite = true;
				if (ItemType == (int)ObdelixOlItemType.ObdelixOlFolderBand)
				{
					// For the folder band both bars are inset by the scaled offset, and nothing is
					// moved when the window class is "SUPERGRID".
					offset = GetDPISize(vscrOffset);
					string s = Utils.GetWindowClassName(AppWindow.Handle);
					bWrite = (s != "SUPERGRID");
				}
				if (bWrite)
				{
					if (bHasVSrcoll)
					{
						WindowsAPI.GetWindowRect(AppWindow.Handle, out rct);
						r = WindowsAPI.GetNetRect(rct);
						WindowsAPI.GetWindowRect(IndChildren, out rct);
						wr = WindowsAPI.GetNetRect(rct);
						// Rectangles are moved to origin 0,0 so the bars are placed in coordinates
						// relative to the app window.
						r.Offset(-r.Left, -r.Top);
						// The vertical bar is moved only when the window is wider than the bar
						// plus the offset; it is pinned to the right edge and shortened by one bar
						// thickness when a horizontal bar also exists.
						if (r.Width - offset > wr.Width)
						{
							if (bHasHSrcoll)
								r.Height -= scrSize;
							WindowsAPI.SetWindowPosAndRestoreStyle(IndChildren, IntPtr.Zero, r.Right - wr.Width - offset, 0, wr.Width, r.Bottom, (int)(WindowsAPI.SWP_NOZORDER | WindowsAPI.SWP_NOACTIVATE));
						}
					}
					if (bHasHSrcoll)
					{
						WindowsAPI.GetWindowRect(AppWindow.Handle, out rct);
						r = WindowsAPI.GetNetRect(rct);

						WindowsAPI.GetWindowRect(Children, out rct);
						wr = WindowsAPI.GetNetRect(rct);
						r.Offset(-r.Left, -r.Top);
						if (bHasVSrcoll)
							r.Width -= scrSize;
						// The horizontal bar is pinned to the bottom edge; its left starts at the
						// offset only from v2013, and its width loses one bar thickness when a
						// vertical bar is present.
						WindowsAPI.SetWindowPosAndRestoreStyle(Children, IntPtr.Zero, (AppVersion >= OBDELIXHostVersion.v2013) ? offset : 0, r.Bottom - wr.Height, r.Right - offset, wr.Height, (int)(WindowsAPI.SWP_NOZORDER | WindowsAPI.SWP_NOACTIVATE));
					}
				}
			}
		}

		internal override bool EnableUpdateUIState()
		{
			// UI state updates are refused only for the inspector close button on a v2003
			// inspector.
			if (fIsInspector && (AppVersion == OBDELIXHostVersion.v2003)
				&& (ItemType == (int)OBDELIXOlItemType.ObdelixOlInspectorCloseButton))
				return false;
		    return true;
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == (int)WindowMessages.WM_WINDOWPOSCHANGING)
			{
				WindowsAPI.WINDOWPOS wp = ObdelixMarshal.PtrToWINDOWPOS(m.LParam);
				// Only position changes that would show the window are inspected.
				bool repos = ((wp.flags & (int)(WindowsAPI.SWP_SHOWWINDOW)) > 0);
				if (repos && (this.Owner != null) && (this.Owner.HostVersion == (int)OBDELIXHostVersion.v2010) && !this.Owner.Visible)
				{
					// The show flag is cleared while a v2010 owner is invisible, and the struct is
					// written back to LParam so base processing sees the changed flags.
					wp.flags = wp.flags & ~((int)WindowsAPI.SWP_SHOWWINDOW);
					Marshal.StructureToPtr(wp, m.LParam, false);
				}
			}
			base.WndProc(ref m);
		}

		protected override void OnPrint(PaintEventArgs e)
		{
			if (this.AppVersion >= OBDELIXHostVersion.v2013)
			{
				// Printing on v2013 and later fills with BackColor and draws the cached pane
				// bitmap at the origin, if one exists, instead of using base printing.
				Painter.FillColor(e.Graphics, e.ClipRectangle, this.BackColor);
				if (fPaneBitmap != null)
					e.Graphics.DrawImage((Bitmap)fPaneBitmap, new Point(0, 0));
			}
			else
				base.OnPrint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (AppVersion >= OBDELIXHostVersion.v2013)
			{
				
				try
				{
					// Clip region starts as the whole control; fMainParts can then reshape it
					// before filling, so painting stays inside that region.
					Region reg = new Region(new Rectangle(0, 0, this.Width, this.Height));
					if (fMainParts != null)
						fMainParts.UpdateRegion(reg, 0, 0);
					pevent.Graphics.SetClip(reg,System.Drawing.Drawing2D.CombineMode.Replace);
					Painter.FillColor(pevent.Graphics, pevent.ClipRectangle, this.BackColor);
					// The pane bitmap is created lazily at the current size when no cached bitmap
					// exists.
					if (fPaneBitmap == null)
						PaintBitmap(Width, Height);
					if (fPaneBitmap != null)
						pevent.Graphics.DrawImage((Bitmap)fPaneBitmap, new Point(0, 0));
					reg.Dispose();
				}
				catch (Exception exc)
				{
					// Any painting failure is logged and the base background painting is used
					// instead.
					Log.AddException(exc.Message, "OBDELIXContainerControlOL.OnPaintBackground error: ");
					base.OnPaintBackground(pevent);
				}

			}
			else
			{
				base.OnPaintBackground(pevent);
			}
		}
	}

	/// <summary>
	/// ContainerItemsChangedEventArgs
	/// </summary>
	public class ContainerItemsChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Read-only int set by the internal constructor; this class gives it no fixed meaning.
		/// </summary>
		public int Reason
		{
			get 
			{
				return reason;
			}
		}
		private int reason = 0;
        internal ContainerItemsChangedEventArgs(int reason) : base()
		{
			this.reason = reason;
		}
	}

    /// <summary>
    /// Translucent drag indicator: a fixed blue colour at 40% opacity, stacked through the drag
    /// container's handle.
    /// </summary>
    class ObdelixRegionDragPanel : ObdelixRegionShadowForm
    {
        private ObdelixRegionDragContainer dragContainer = null;

        public ObdelixRegionDragPanel(ObdelixRegionDragContainer AContainer)
            : base()
        {
            dragContainer = AContainer;
            this.BackColor = Color.FromArgb(77, 122, 209);
            Opacity = 0.4;
        }

        ///<summary>
        /// Specifies the new size and location of the form in client coordinates.
        ///</summary>
        ///<param name="ALeft">The x-coordinate of the upper-left corner of the new size and location.</param>
        ///<param name="ATop">The y-coordinate of the upper-left corner of the new size and location.</param>
        ///<param name="AWidth">The new Width of the ObdelixFormShadow.</param>
        ///<param name="AHeight">The new Height of the ObdelixFormShadow.</param>
        internal void SetPosition(int ALeft, int ATop, int AWidth, int AHeight)
        {
            // The panel is hidden first and then shown at the new bounds, each time with the drag
            // container's handle as the insert-after window.
            WindowsAPI.SetWindowPosAndRestoreStyle(this.ObdelixHandle, this.dragContainer.ObdelixHandle, 0, 0, 0, 0,
                (int)(WindowsAPI.SWP_NOACTIVATE | WindowsAPI.SWP_NOMOVE | WindowsAPI.SWP_HIDEWINDOW));
            WindowsAPI.SetWindowPosAndRestoreStyle(this.ObdelixHandle, this.dragContainer.ObdelixHandle, ALeft, ATop, AWidth, AHeight, 
                (int)(WindowsAPI.SWP_NOACTIVATE | WindowsAPI.SWP_SHOWWINDOW));
        }
    }

}
