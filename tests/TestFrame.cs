using System;
using System.Collections.Generic;
using System.Threading;
using Jigfdt.Fdt100;
using SELBERO.PF.UDCGS.Dtm;

// The pages run WinForms on the test threads, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The frame's side for the tests: a container that records what the DTM asks of it and
    /// answers dialogs as the test says.
    /// </summary>
    public class TestContainer : IFdtContainer
    {
        public List<string> Opened = new List<string>();
        public List<object> Closed = new List<object>();
        public List<string> Dialogs = new List<string>();
        public List<string> Errors = new List<string>();
        public List<string> Documents = new List<string>();
        public List<string> Responses = new List<string>();
        /// <summary>
        /// Index of the button pressed in a dialog; -1 takes the default button.
        /// </summary>
        public int Answer = -1;
        public string File;

        public bool OpenActiveXControlRequest(string systemTag, string functionCall) { lock (Opened) Opened.Add(functionCall); return true; }
        public bool CloseActiveXControlRequest(string systemTag, object control) { Closed.Add(control); return true; }
        public int UserDialog(string systemTag, string caption, string text, string[] buttons, int defaultButton) { lock (Dialogs) Dialogs.Add(text); return Answer < 0 ? defaultButton : Answer; }
        public string FileDialog(string systemTag, bool save, string filter) { return File; }
        public void OnErrorMessage(string systemTag, string message) { lock (Errors) Errors.Add(message); }
        public bool OpenDocument(string systemTag, string path) { Documents.Add(path); return true; }
        public void OnItemListResponse(string invokeId, string response) { Responses.Add(invokeId + ":" + response); }
        public void OnReadResponse(string invokeId, string response) { Responses.Add(invokeId + ":" + response); }
        public void OnWriteResponse(string invokeId, string response) { Responses.Add(invokeId + ":" + response); }
    }

    public static class TestFrame
    {
        /// <summary>
        /// A DTM as the frame sets it up: created, given its environment, new instance of the
        /// device type.
        /// </summary>
        public static DtmMain NewDtm(out TestContainer container)
        {
            DtmMain dtm = new DtmMain();
            container = new TestContainer();
            ((IDtm2)dtm).Environment2("DTM1", container, "");
            Xunit.Assert.True(((IDtm2)dtm).InitNew("UDC-GS"));
            return dtm;
        }

        public static DtmBo Bo(this DtmMain dtm)
        {
            return (DtmBo)dtm.BOModule;
        }

        /// <summary>
        /// Waits up to 5 s for a condition that the communication thread brings about.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException(what);
                Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
