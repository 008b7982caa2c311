/*
 * Opens the DTM's GUI functions the way a frame would and checks what they show. Open asks the DTM
 * for the ProgId of a function number and finds the class carrying that ProgIdAttribute by
 * reflection. It then hosts an instance in a shown Form and calls Init with the DTM. The tests
 * reach private controls through the reflection helper F, or walk the control tree with All, and
 * drive them by selecting tree nodes and clicking buttons. Each created form is kept in m_Forms
 * and disposed when xUnit disposes the class after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.DTM;
using SELBERO.PF.BaseUi.UI.Controls;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.UDCGS.UI.Display;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The GUI functions opened as a frame opens them: by the ProgId the DTM names, handed the DTM,
    /// shown in a form, and released on closing.
    /// </summary>
    public class ContainerTests : IDisposable
    {
        private TestContainer m_Frame;
        private DtmMain m_Dtm;
        /// <summary>
        /// Holds every form Open creates, so Dispose frees the ones a test does not close itself.
        /// </summary>
        private List<Form> m_Forms = new List<Form>();

        public ContainerTests()
        {
            m_Dtm = TestFrame.NewDtm(out m_Frame);
        }

        public void Dispose()
        {
            m_Forms.ForEach(f => f.Dispose());
        }

        private FDTBaseContainerControl Open(int function)
        {
            string progId = ((IDtmActiveXInformation)m_Dtm).GetActiveXProgId(BaseDTM.FunctionCall(function));
            // Single fails the test if no type, or more than one, carries the ProgId the DTM
            // names.
            Type type = typeof(DtmMain).Assembly.GetTypes().Single(t => t.GetCustomAttributes<ProgIdAttribute>().Any(p => p.Value == progId));
            FDTBaseContainerControl gui = (FDTBaseContainerControl)Activator.CreateInstance(type);
            // The form takes the control's designed size before the control is docked, so filling
            // the form keeps that size.
            Form form = new Form { Size = gui.Size };
            m_Forms.Add(form);
            gui.Dock = DockStyle.Fill;
            form.Controls.Add(gui);
            form.Show();
            // Init runs on a control that is already shown in its form, and it must report
            // success.
            Assert.True(((IDtmActiveXControl)gui).Init(m_Dtm, BaseDTM.FunctionCall(function), "DTM1"));
            return gui;
        }

        private static T F<T>(object owner, string field)
        {
            // Reads a private instance field by name; a misspelt name makes GetField return null,
            // and the GetValue call then throws.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Recursive and depth-first: each child comes before its own descendants, and the
            // starting control itself is left out.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private object Value(VAR id)
        {
            // DATASET0 is the dataset the GUI writes, so this shows what a button stored.
            return m_Dtm.BOModule.GetDataItem(id).GetValue(DATASET.DATASET0);
        }

        [Fact]
        public void EachGuiOpensFromItsFunctionShowsTheDeviceAndLetsGoOnClosing()
        {
            foreach (int function in new[] { 100, 300, 500 })
            {
                // The name differs in each round, so the header can be checked against the GUI
                // opened in that round.
                m_Dtm.BOModule.GetDataItem(VAR.VarDeviceName).SetValue(DATASET.DATASET0, "Sensor " + function);
                FDTBaseContainerControl gui = Open(function);
                Label header = (Label)gui.Controls.OfType<ctrlHeaderControl>().Single().Controls[0];
                Assert.EndsWith("Sensor " + function, header.Text);

                Assert.True(((IDtmActiveXControl)gui).PrepareToRelease());
                // A name change after PrepareToRelease must not reach the header, which shows the
                // released GUI no longer follows the DTM.
                m_Dtm.BOModule.GetDataItem(VAR.VarDeviceName).SetValue(DATASET.DATASET0, "released");
                Assert.EndsWith("Sensor " + function, header.Text);
                gui.FindForm().Dispose();
            }
        }

        [Fact]
        public void ConfigurationGoesToEachPageAndAPageThatSaysNoKeepsTheUser()
        {
            FDTBaseContainerControl gui = Open(100);
            TreeView tree = F<TreeView>(gui, "tvMenu");
            // Flattens two levels, each top node followed by its children, which is the order of
            // the expected texts.
            List<TreeNode> nodes = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).ToList();
            List<Control> pages = F<Panel>(gui, "panelPages").Controls.Cast<Control>().ToList();

            Assert.Equal(new[] { "Sensor information", "Outputs", "Output configuration", "Sensor configuration", "Thresholds", "Teach-in", "Evaluation",
                "Synchronization", "Local controls", "Information sensor", "Observation trend", "Analysis", "Service" }, nodes.Select(n => n.Text));
            // A node with a Tag names its page; selecting it must leave exactly that page visible.
            foreach (TreeNode node in nodes.Where(n => n.Tag != null))
            {
                tree.SelectedNode = node;
                Assert.Equal(new[] { node.Tag }, pages.Where(p => p.Visible));
            }

            tree.SelectedNode = nodes.Last();
            // With the alignment aid started on the last page, leaving that page asks the user
            // first.
            F<BaseButton>(nodes.Last().Tag, "btStartAlignmentAid").PerformClick();
            // The selection change below blocks on a modal question, so this timer cancels any
            // modal form shortly after it opens.
            Timer cancel = new Timer { Interval = 100, Enabled = true };
            cancel.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Cancel);
            tree.SelectedNode = nodes[0];
            cancel.Dispose();

            // Cancelling keeps the user on the last page: its node stays selected, its page is
            // still the only visible one, and the stop button is still shown.
            Assert.Same(nodes.Last(), tree.SelectedNode);
            Assert.Equal(new[] { nodes.Last().Tag }, pages.Where(p => p.Visible));
            Assert.True(F<BaseButton>(nodes.Last().Tag, "btStopAlignmentAid").Visible);
        }

        [Fact]
        public void AboutShowsTheDtmVersionAndBuildDate()
        {
            ctrlDisplayInformationDTM page = Open(300).Controls.OfType<ctrlDisplayInformationDTM>().Single();

            // Collects the text of every nested control, since version and build date may sit at
            // any depth of the page.
            string[] texts = All(page).Select(c => c.Text).ToArray();

            Assert.Contains("1.1.0.0", texts);
            Assert.Contains(DtmConsts.CDEV_DATE.ToShortDateString(), texts);
        }

        [Fact]
        public void ConnectUpDownWritesTheAnswerOfEachButtonAndCloses()
        {
            // Each pair is a button field name and the value that clicking it must write.
            foreach (var answer in new[] { new[] { "btUpload", "UPLOAD" }, new[] { "btDownload", "DOWNLOAD" }, new[] { "btCancel", "" } })
            {
                // Reset to "-" so each round shows only what its own button wrote, including ""
                // for cancel.
                m_Dtm.BOModule.GetDataItem(VAR.VarConnectUpdownload).SetValue(DATASET.DATASET0, "-");
                FDTBaseContainerControl gui = Open(500);

                F<BaseButton>(gui.Controls.OfType<ctrlDisplayUpDownload>().Single(), answer[0]).PerformClick();

                Assert.Equal(answer[1], Value(VAR.VarConnectUpdownload));
                // Every button also closes the GUI, which the container records as the last closed
                // control.
                Assert.Same(gui, m_Frame.Closed.Last());
            }
        }
    }
}
