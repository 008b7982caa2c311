/*
 * Presses the DTM's file, print and help buttons by writing 1 to their items, and checks the
 * files, documents and dialogs that follow. xUnit makes a new instance for each test, so each gets
 * a fresh DTM, container and temporary file. The container hands out that one path for every save
 * and open dialog, so a save followed by a load reads back what was just written.
 */
using System.IO;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using SELBERO.DTM;
using SELBERO.PF.UDCGS.Dtm;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The file and output buttons, fired as a click does; the file dialog's answer comes from the
    /// test's container.
    /// </summary>
    public class FileTests
    {
        private readonly TestContainer m_Container;
        private readonly DtmMain m_Dtm;
        private readonly DtmBo m_Bo;

        public FileTests()
        {
            m_Dtm = TestFrame.NewDtm(out m_Container);
            m_Bo = m_Dtm.Bo();
            m_Container.File = Path.GetTempFileName();
        }

        private void Click(VAR button)
        {
            // Writes 1 into the button's item in data set 0 through WriteGUIValue, so the handler
            // of that button runs as for a click.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)button, 1);
        }

        [Fact]
        public void SavedDataSetLoadsBack()
        {
            // The text holds a semicolon, a double quote and a line break, so the data file format
            // has to keep all three intact for the value to load back unchanged.
            m_Bo.GetDataItem<string>(VAR.VarLocationTag).Value = "Hall; \"2\"\nleft";
            m_Bo.GetDataItem<float>(VAR.VarSensorCycleTime).Value = 2.5f;
            Click(VAR.ButtonSaveData);
            // Both values are overwritten before loading, so the asserts can only pass if the load
            // restored them.
            m_Bo.GetDataItem<string>(VAR.VarLocationTag).Value = "";
            m_Bo.GetDataItem<float>(VAR.VarSensorCycleTime).Value = 9f;

            Click(VAR.ButtonLoadData);

            Assert.Equal("Hall; \"2\"\nleft", m_Bo.GetDataItem<string>(VAR.VarLocationTag).Value);
            Assert.Equal(2.5f, m_Bo.GetDataItem<float>(VAR.VarSensorCycleTime).Value);
            // Values restored from a file are marked to be written.
            Assert.True(m_Bo.GetDataItem(VAR.VarLocationTag).ToBeWritten);
        }

        [Theory]
        [InlineData(VAR.ButtonTrendSave, VAR.ButtonTrendOpen, VAR.VarTrendData, VAR.VarTrendDataLoad, VAR.MsgDataFileLoadErrorNoTrendInformation)]
        [InlineData(VAR.ButtonTeachInHistogramSave, VAR.ButtonTeachInHistogramLoad, VAR.VarTeachinData, VAR.VarTeachinDataLoad, VAR.MsgDataFileLoadErrorNoTeachInformation)]
        [InlineData(VAR.ButtonAnalysisSaveFile, VAR.ButtonAnalysisLoadFile, VAR.VarAnalysisData, VAR.VarAnalysisDataLoad, VAR.MsgDataFileLoadErrorNoAnalysisInformation)]
        internal void OneVariableFileLoadsIntoItsLoadVariable(VAR save, VAR open, VAR data, VAR load, VAR error)
        {
            // A trend-like record, a timestamp and three bar-separated fields, followed by lines
            // of semicolon lists; each of the three buttons must bring this exact text back.
            string text = "2022/07/30 10:00:00.000|1|2|120\n1;2;3\n4";
            m_Bo.GetDataItem<string>(data).Value = text;

            Click(save);
            Click(open);

            Assert.Equal(text, m_Bo.GetDataItem<string>(load).Value);
            // Only the trend is cleared after saving.
            Assert.Equal(save == VAR.ButtonTrendSave ? "" : text, m_Bo.GetDataItem<string>(data).Value);

            // A data file of the whole data set holds no such variable.
            Click(VAR.ButtonSaveData);
            // Opening the whole-data-set file with this variable's open button must raise exactly
            // one dialog with the variable's error text, which also proves the save and open
            // before raised none.
            Click(open);
            Assert.Equal(new[] { m_Bo.GetLangString(error.ToString(), "Invalid File") }, m_Container.Dialogs);
        }

        [Fact]
        public void PrintShowsTheReportOfThePrintTree()
        {
            m_Bo.GetDataItem<int>(VAR.VarWeighting).Value = 40;
            m_Bo.GetDataItem<int>(VAR.VarEvaluationMethod).Value = 2;

            Click(VAR.ButtonPrint);

            // Assert.Single also proves the print opened exactly one document, a file holding the
            // HTML report.
            string report = File.ReadAllText(Assert.Single(m_Container.Documents));
            Assert.Contains("<h1>" + m_Bo.GetLangString("ControlParameter", null) + "</h1>", report);
            Assert.Contains("<h3>" + m_Bo.GetLangString("MenuSensorConfigurationEvaluation", null) + "</h3>", report);
            Assert.Contains("<tr><td>" + m_Bo.GetLangString("VarWeighting", null) + "</td><td>40</td><td>%</td></tr>", report);
            // Hidden by the evaluation method, so left out.
            Assert.DoesNotContain(m_Bo.GetLangString("VarAverageSkipCount", null), report);
            Assert.Contains("<td>1.1.0.0</td>", report);
        }

        [Fact]
        public void HelpFunctionAndButtonOpenTheHelpStartPage()
        {
            // Function 190 is the Help entry of the function list; the request and the Help button
            // must each open a document, both times the same Index.html path.
            Assert.True(((IDtm2)m_Dtm).InvokeFunctionRequest("1", BaseDTM.FunctionCall(190)));
            Click(VAR.ButtonHelp);

            Assert.Equal(2, m_Container.Documents.Count);
            Assert.True(File.Exists(m_Container.Documents[0]));
            Assert.EndsWith("Index.html", m_Container.Documents[0]);
            Assert.Equal(m_Container.Documents[0], m_Container.Documents[1]);
        }
    }
}
