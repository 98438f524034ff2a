using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.Extensions;
using ObroVik.MSO;
using ObroVik.WD;
using Xunit;

namespace ObroVik.Tests
{
    // A task pane that notes the events it gets; a test says beforehand how its handlers answer.
    public class NotingTaskPane : OBDELIXWordTaskPane
    {
        public static bool HideBeforeShow;
        public static bool KeepOnClose;
        public static bool DisableItemOnClose;

        public readonly List<string> Events = new List<string>();

        public NotingTaskPane()
        {
            Text = "Noting pane";
            Size = new Size(250, 400);
            OBDELIXBeforeTaskPaneShow += (s, e) =>
            {
                Events.Add("BeforeTaskPaneShow");
                if (HideBeforeShow) Visible = false;
            };
            OBDELIXAfterTaskPaneShow += (s, e) => Events.Add("AfterTaskPaneShow");
            OBDELIXCloseButtonClick += (s, e) =>
            {
                Events.Add("CloseButtonClick");
                e.CloseForm = !KeepOnClose;
                e.DisableItem = DisableItemOnClose;
            };
            OBDELIXAfterTaskPaneHide += (s, e) => Events.Add("AfterTaskPaneHide");
        }
    }

    // An add-in module that sets the Word task panes manager up as IxvoTro.AddinModule does.
    public class TaskPaneModule : OBDELIXAddinModule
    {
        private IContainer components;
        public OBDELIXWordTaskPanesManager Manager;
        public OBDELIXWordTaskPanesCollectionItem PaneItem;

        public TaskPaneModule()
        {
            components = new Container();
            Manager = new OBDELIXWordTaskPanesManager(components);
            PaneItem = new OBDELIXWordTaskPanesCollectionItem(components);
            Manager.Items.Add(PaneItem);
            Manager.SetOwner(this);
            PaneItem.AllowedDropPositions = OBDELIXWordAllowedDropPositions.Top | OBDELIXWordAllowedDropPositions.Right | OBDELIXWordAllowedDropPositions.Bottom;
            PaneItem.AlwaysShowHeader = true;
            PaneItem.CloseButton = true;
            PaneItem.Enabled = false;
            PaneItem.IsDragDropAllowed = true;
            PaneItem.Position = OBDELIXWordTaskPanePosition.Right;
            PaneItem.RestoreFromMinimizedState = true;
            PaneItem.Splitter = OBDELIXWordSplitter.Standard;
            PaneItem.TaskPaneClassName = typeof(NotingTaskPane).FullName;
            AddinName = "Test add-in";
            SupportedApps = ObroVik.MSO.OBDELIXOfficeHostApp.ohaWord;
        }

        public override IContainer GetContainer()
        {
            return components;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }

    public class TaskPaneManagerTests
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;

        // WinForms wants one thread for a window and its controls; Word's window and the connected module are
        // set up on it before the test and taken down after
        private static void InWord(Action<WordWindow, TaskPaneModule, WordApplication> test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // the positions and sizes the user left the panes at last time
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObroVik.Tests", false);
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Office\Word\AddIns\ADXWDForm", false);
                    using (WordWindow word = new WordWindow("Doc1"))
                    using (TaskPaneModule module = new TaskPaneModule())
                    {
                        word.Show();
                        Application.DoEvents();
                        WordApplication application = new WordApplication("Doc1", word.Text);
                        module.HostConnect(application);
                        test(word, module, application);
                        module.HostDisconnect();
                    }
                }
                catch (Exception e) { failure = e; }
                finally
                {
                    NotingTaskPane.HideBeforeShow = false;
                    NotingTaskPane.KeepOnClose = false;
                    NotingTaskPane.DisableItemOnClose = false;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.ToString(), failure);
        }

        private static NotingTaskPane Show(TaskPaneModule module)
        {
            module.PaneItem.Enabled = true;
            module.PaneItem.ShowTaskPane();
            Application.DoEvents();
            return (NotingTaskPane)module.PaneItem.CurrentTaskPaneInstance;
        }

        private static void ClickCloseButton(NotingTaskPane pane)
        {
            OBDELIXContainerControl container = (OBDELIXContainerControl)pane.Parent;
            Rectangle close = container.CloseButtonBounds;
            IntPtr position = new IntPtr(((close.Top + close.Height / 2) << 16) | (close.Left + close.Width / 2));
            WindowsAPI.SendMessage(container.Handle, WM_LBUTTONDOWN, new IntPtr(1), position);
            WindowsAPI.SendMessage(container.Handle, WM_LBUTTONUP, IntPtr.Zero, position);
            Application.DoEvents();
        }

        [Fact]
        public void ShowTaskPane_ShowsThePaneInTheWordWindow_AndTheCloseButtonHidesIt()
        {
            InWord((word, module, application) =>
            {
                int documentWidth = word.DocumentFrame.Width;
                Assert.Equal(1, application.AdvisedSinks);

                NotingTaskPane pane = Show(module);

                Assert.NotNull(pane);
                Assert.True(pane.Visible);
                Assert.Equal(new[] { "BeforeTaskPaneShow", "AfterTaskPaneShow" }, pane.Events);
                Assert.Equal(word.Handle, pane.CurrentWordWindowHandle);
                Control container = pane.Parent;
                Assert.Same(word, container.Parent);
                Assert.True(word.DocumentFrame.Width < documentWidth);
                Assert.Equal(word.DocumentFrame.Right, container.Left);
                Assert.Equal(word.ClientSize.Width, container.Right);
                // Word's window made wider while the pane is open: closed, the pane leaves the document filling it
                word.Width += 100;
                Application.DoEvents();

                ClickCloseButton(pane);

                Assert.False(pane.Visible);
                Assert.Equal(new[] { "BeforeTaskPaneShow", "AfterTaskPaneShow", "CloseButtonClick", "AfterTaskPaneHide" }, pane.Events);
                Assert.Equal(documentWidth + 100, word.DocumentFrame.Width);
            });
        }

        [Fact]
        public void ThePaneReopenedAfterTheCloseButton_DocksAtTheRightBesideTheDocument()
        {
            InWord((word, module, application) =>
            {
                NotingTaskPane pane = Show(module);
                for (int i = 0; i < 2; i++)
                {
                    ClickCloseButton(pane);
                    Assert.Equal(word.ClientSize.Width, word.DocumentFrame.Width);

                    pane = Show(module);

                    Assert.True(pane.Parent.Visible);
                    Assert.Equal(word.DocumentFrame.Right, pane.Parent.Left);
                    Assert.Equal(word.ClientSize.Width, pane.Parent.Right);
                }
            });
        }

        [Fact]
        public void HidingThePaneInBeforeTaskPaneShow_KeepsItOutOfTheWordWindow()
        {
            NotingTaskPane.HideBeforeShow = true;
            InWord((word, module, application) =>
            {
                int documentWidth = word.DocumentFrame.Width;

                NotingTaskPane pane = (NotingTaskPane)Show(module);

                Assert.False(pane.Visible);
                Assert.Equal(new[] { "BeforeTaskPaneShow" }, pane.Events);
                Assert.Equal(documentWidth, word.DocumentFrame.Width);
                Assert.Null(pane.Parent);
            });
        }

        [Fact]
        public void WordsDocumentChange_ShowsThePaneOfAnEnabledItem_ButNotOneTheUserClosed()
        {
            InWord((word, module, application) =>
            {
                module.PaneItem.Enabled = true;

                application.Raise("DocumentChange");
                Application.DoEvents();

                NotingTaskPane pane = (NotingTaskPane)module.PaneItem.CurrentTaskPaneInstance;
                Assert.NotNull(pane);
                Assert.True(pane.Visible);

                ClickCloseButton(pane);
                application.Raise("DocumentChange");
                Application.DoEvents();

                Assert.False(pane.Visible);
                Assert.Same(pane, module.PaneItem.CurrentTaskPaneInstance);
            });
        }

        [Fact]
        public void ShowTaskPane_OfADisabledItem_CreatesNoPane()
        {
            InWord((word, module, application) =>
            {
                module.PaneItem.ShowTaskPane();

                Assert.Null(module.PaneItem.CurrentTaskPaneInstance);
                Assert.Empty(module.PaneItem.TaskPaneInstances);
            });
        }

        [Theory]
        [InlineData(true, false, true, true)]
        [InlineData(false, true, false, false)]
        public void CloseButtonClick_DoesWhatTheHandlerAsks(bool keep, bool disable, bool visibleAfter, bool enabledAfter)
        {
            NotingTaskPane.KeepOnClose = keep;
            NotingTaskPane.DisableItemOnClose = disable;
            InWord((word, module, application) =>
            {
                NotingTaskPane pane = Show(module);

                ClickCloseButton(pane);

                Assert.Contains("CloseButtonClick", pane.Events);
                Assert.Equal(visibleAfter, pane.Visible && pane.Parent != null);
                Assert.Equal(enabledAfter, module.PaneItem.Enabled);
            });
        }

        [Theory]
        [InlineData(OBDELIXWordTaskPanePosition.Top)]
        [InlineData(OBDELIXWordTaskPanePosition.Bottom)]
        public void ThePaneTakesItsRegionAtThePositionOfTheItem(OBDELIXWordTaskPanePosition position)
        {
            InWord((word, module, application) =>
            {
                Rectangle document = word.DocumentFrame.Bounds;
                module.PaneItem.Position = position;

                NotingTaskPane pane = Show(module);

                Rectangle region = pane.Parent.Bounds;
                Rectangle rest = word.DocumentFrame.Bounds;
                Assert.Equal(document, Rectangle.Union(region, rest));
                Assert.False(region.IntersectsWith(rest));
                switch (position)
                {
                    case OBDELIXWordTaskPanePosition.Top: Assert.Equal(document.Top, region.Top); break;
                    default: Assert.Equal(document.Bottom, region.Bottom); break;
                }
            });
        }

        [Fact]
        public void DraggingTheSplitter_ResizesTheRegion_AndThePaneComesBackAtThatSize()
        {
            InWord((word, module, application) =>
            {
                NotingTaskPane pane = Show(module);
                OBDELIXContainerControl container = (OBDELIXContainerControl)pane.Parent;
                int width = container.Width;
                Rectangle splitter = container.SplitterBounds;
                int y = splitter.Top + splitter.Height / 2;
                WindowsAPI.SendMessage(container.Handle, WM_LBUTTONDOWN, new IntPtr(1), new IntPtr((y << 16) | (splitter.Left + 1)));
                WindowsAPI.SendMessage(container.Handle, WM_LBUTTONUP, IntPtr.Zero, new IntPtr((y << 16) | ((splitter.Left + 1 - 60) & 0xFFFF)));
                Application.DoEvents();

                Assert.Equal(width + 60, container.Width);
                Assert.Equal(word.DocumentFrame.Right, container.Left);

                ClickCloseButton(pane);
                pane = Show(module);

                Assert.Equal(width + 60, pane.Parent.Width);
            });
        }

        [Fact]
        public void MinimizingTheRegion_LeavesOnlyTheHeader_AndNormalGivesTheSizeBack()
        {
            InWord((word, module, application) =>
            {
                NotingTaskPane pane = Show(module);
                OBDELIXContainerControl container = (OBDELIXContainerControl)pane.Parent;
                int normalWidth = container.Width;

                pane.RegionState = OBDELIXRegionState.Minimized;
                Application.DoEvents();

                Assert.Equal(OBDELIXRegionState.Minimized, pane.RegionState);
                Assert.Equal(container.HeaderHeight + container.Padding.Horizontal, container.Width);
                Assert.Equal(word.DocumentFrame.Right, container.Left);

                pane.RegionState = OBDELIXRegionState.Normal;
                Application.DoEvents();

                Assert.Equal(normalWidth, container.Width);
            });
        }
    }
}
