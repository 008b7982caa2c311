/*
 * Runs device operations over IO-Link from UI buttons and state values: single-byte system
 * commands, an analysis trigger with a five-chunk read-back, and a teach-in histogram read in
 * sixteen blocks. Each item starts work from a UI change or a value change and sends write or read
 * transactions through the comm module, with itself as callback. Its OnTransactionResponse then
 * requests the next transfer until a counter passes its limit. The items share state through the
 * business object: button visibility and enablement, the cyclic data reader (stopped during block
 * reads, restarted when they finish) and string items that receive the joined results. State items
 * set a read index item to 0, and the reader items treat that value as the signal to begin.
 */
namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
  using System;
  using System.ComponentModel;
 
  using SELBERO.DTM.BusinessObject;
  using SELBERO.DTM.Communication;
  using SELBERO.DTM.DataItems;
  using SELBERO.DTM.General;
  using SELBERO.PROTOCOL.IOLINK.Communication;
  
  using CWBaseDefinitions;
  using CWGenericBase;

  /// <summary>
  /// Base for buttons that send one command byte; subclasses react to the outcome by overriding
  /// OnCmdDone and OnCmdFailed.
  /// </summary>
  internal class DataItemCmd : DataItem<Int32>, ITransactionCallback
  {
    public DataItemCmd(Enum enumitem, DtmBo bo, Byte cmdnumber) : base(enumitem, 0, false)
    {
      this.m_Bo = bo;
      this.m_CmdNumber = cmdnumber;
    }

/// <summary>
/// Message key used to build the failure text in OnCmdFailed; subclasses can assign a different key
/// before a command runs.
/// </summary>
protected String ErrorMsgId { get; set; } = VAR.MsgCmdFail.ToString();
    
    public DtmBo Bo
    {
      get
      {
        return this.m_Bo;
      }
    }

    /// <summary>
    /// Writes the single byte m_CmdNumber to the system command index, subindex 0. The result only
    /// tells whether the request was accepted, not whether the device carried the command out. With
    /// waitflag set, it polls every 100 ms until the response handler sets m_CmdDone or about 500
    /// ms have passed, so the caller blocks for at most about six sleeps. A timeout does not change
    /// the returned value.
    /// </summary>
    protected Boolean StartCmd(Boolean waitflag = false)
    {
      Boolean bresult = false;
      Byte[] bcmd = new Byte[1];

      // Cleared before sending so the wait loop below cannot be ended by a flag left over from an
      // earlier command.
      this.m_CmdDone = false;

      bcmd[0] = this.m_CmdNumber;

      bresult = this.Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(this.Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_SYSTEMCOMMAND, 0, bcmd), this);

      if (waitflag)
      {
        PerformanceTime time = new PerformanceTime();

        time.SetStart();
        
        while((!this.m_CmdDone) && (time.TimeElapstMS < 500))
        {
          System.Threading.Thread.Sleep(100);
        }
      }
      
      return bresult;
    }

    protected virtual void OnCmdDone(IOLinkWriteTransactionInfo info)
    {
    }

    /// <summary>
    /// A clean comm result with an error response means the device refused the command, so its
    /// IO-Link error and additional codes are shown. Otherwise the comm error name is shown. The
    /// text is localized with ErrorMsgId and raised as an error message; subclass overrides call
    /// this first, then restore their buttons.
    /// </summary>
    protected virtual void OnCmdFailed(IOLinkWriteTransactionInfo info)
    {
      String errorinfo = "";
      String msgstr = "";

      if (info.CommError == enumCommError.CE_NOERROR)
      {
        errorinfo = "ErrorCode: " + info.IoLinkErrorCode.ToString() + " AdditionalCode: " + info.IoLinkAdditionalCode.ToString();
      }
      else
      {
        errorinfo = info.CommError.ToString();
      }
      
      msgstr = this.Bo.GetLangStringMsg(this.ErrorMsgId, errorinfo);
      this.Bo.DTMModule.Events.OnErrorMessage(msgstr);
    }

    public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
    {
    }

    /// <summary>
    /// Only handles writes to the system command index whose first data byte matches this item's
    /// command. Success needs both no comm error and IO-Link error code 0. m_CmdDone is set after
    /// either handler runs, which releases a waiting StartCmd.
    /// </summary>
    public void OnTransactionResponse(BaseTransactionInfo TInfo)
    {
      if (TInfo is IOLinkWriteTransactionInfo)
      {
        IOLinkWriteTransactionInfo info = TInfo as IOLinkWriteTransactionInfo;

        if ((info.WriteIndex == DtmConsts.CINDEX_SYSTEMCOMMAND) && (info.DataRequest[0] == this.m_CmdNumber))
        {
          if ((info.CommError == enumCommError.CE_NOERROR) && (info.IoLinkErrorCode == 0))
          {
            this.OnCmdDone(info);
          }
          else
          {
            this.OnCmdFailed(info);
          }

          this.m_CmdDone = true;
        }
      }
    }

    private DtmBo m_Bo;

    private Byte m_CmdNumber;
    
    private Boolean m_CmdDone;
  }

  /// <summary>
  /// On click it hides itself, shows the stop and cancel buttons, and then sends the command. The
  /// buttons switch before any response arrives, so a failure has to switch them back.
  /// </summary>
  internal class DataItemCmdTeachinStart : DataItemCmd
    {
      public DataItemCmdTeachinStart(Enum enumitem, DtmBo bo) : base(enumitem, bo, DtmConsts.CCMD_TEACHINSTART)
      {
        this.ReadOnlyOffline = enumReadOnlyHandling.ReadWriteButNoSend;
      }

      public override void OnUIItemChanged()
      {
        base.OnUIItemChanged();

        this.IsVisible = false;

        Bo.GetDataItem(VAR.ButtonTeachinStop).IsVisible = true;
        Bo.GetDataItem(VAR.ButtonTeachinCancel).IsVisible = true;

        this.StartCmd();
      }

      /// <summary>
      /// Restores the buttons to the state they had before the click.
      /// </summary>
      protected override void OnCmdFailed(IOLinkWriteTransactionInfo info)
      {
        base.OnCmdFailed(info);
        this.IsVisible = true;

        Bo.GetDataItem(VAR.ButtonTeachinStop).IsVisible = false;
        Bo.GetDataItem(VAR.ButtonTeachinCancel).IsVisible = false;
      }
    }

  /// <summary>
  /// Same pattern as teach-in start, but it shows only the stop-alignment-aid button.
  /// </summary>
  internal class DataItemCmdStartAlignmentAid : DataItemCmd
    {
      public DataItemCmdStartAlignmentAid(Enum enumitem, DtmBo bo) : base(enumitem, bo, DtmConsts.CCMD_ALINGMENTAIDSTART)
      {
        this.ReadOnlyOffline = enumReadOnlyHandling.ReadWriteButNoSend;
      }

      public override void OnUIItemChanged()
      {
        base.OnUIItemChanged();

        this.IsVisible = false;

        Bo.GetDataItem(VAR.ButtonStopAlignmentAid).IsVisible = true;
        
        this.StartCmd();
      }

      protected override void OnCmdFailed(IOLinkWriteTransactionInfo info)
      {
        base.OnCmdFailed(info);
        this.IsVisible = true;

        Bo.GetDataItem(VAR.ButtonStopAlignmentAid).IsVisible = false;
      }
    }

  /// <summary>
  /// Arms the analysis trigger by writing the current trigger mode, cast to a byte, to the trigger
  /// select index. The cancel button stays visible while the request is pending. A successful write
  /// leaves the buttons as they are, because the state item handles the switch back. Finished
  /// restores them if the request is refused, the write fails, or communication is released.
  /// </summary>
  internal class DataItemAnalysisStart : DataItem<Int32>, ITransactionCallback
  {
    public DataItemAnalysisStart(Enum enumitem, DtmBo bo) : base(enumitem, 0, false)
    {
      this.m_Bo = bo;

      this.ReadOnlyOffline = enumReadOnlyHandling.ReadWriteButNoSend;
    }

    private void Finished()
    {
      this.IsVisible = true;

      this.m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerCancel).IsVisible = false;
    }

    public override void OnUIItemChanged()
    {
      base.OnUIItemChanged();

      this.IsVisible = false;

      this.m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerCancel).IsVisible = true;

      // A refused request gets no response, so the UI is restored right away.
      if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_DATATRIGGERSELECT, 0, this.GetBytes((byte)this.m_Bo.GetDataItem<Int32>(VAR.VarTriggerMode).Value)), this))
      {
        this.Finished();
      }
    }

    public override void OnCommunicationReleased()
    {
      base.OnCommunicationReleased();

      this.Finished();
    }

    public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
    {
    }

    public void OnTransactionResponse(BaseTransactionInfo TInfo)
    {
      if (TInfo is IOLinkWriteTransactionInfo)
      {
        IOLinkWriteTransactionInfo info = TInfo as IOLinkWriteTransactionInfo;

        if (info.WriteIndex == DtmConsts.CINDEX_DATATRIGGERSELECT)
        {
          if ((info.CommError != enumCommError.CE_NOERROR) || (info.IoLinkErrorCode != 0))
          {
            this.Finished();
          }
        }
      }
    }

    private DtmBo m_Bo;
    private System.Collections.Generic.List<Int32> m_TeachList = new System.Collections.Generic.List<Int32>();
  }

  /// <summary>
  /// Watches the online analysis state. The first online value is only stored, because m_OldValue
  /// starts at -1. A change into 3 shows the activate button, hides cancel, and sets the analysis
  /// read index to 0, the value on which DataItemAnalysisRead starts reading.
  /// </summary>
  internal class DataItemAnalysisState : DataItem<Int32>
  {
    public DataItemAnalysisState(Enum enumitem, DtmBo bo) : base(enumitem, -1, false)
    {
      this.m_Bo = bo;

      this.ReadOnlyOffline = enumReadOnlyHandling.ReadWriteButNoSend;
    }

    public override void OnOnlineItemChanged()
    {
      base.OnOnlineItemChanged();

      Int32 newvalue = this.ValueOnline;

      // Example: a first report of 3 after connecting only records 3; a later 2 followed by 3
      // triggers.
      if (this.m_OldValue >= 0)
      {
        if (this.m_OldValue != newvalue)
        {
          if (newvalue == 3)
          {
            this.m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerActivate).IsVisible = true;
            this.m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerCancel).IsVisible = false;

            this.m_Bo.GetDataItem<Int32>(VAR.VarAnalysisReadIndex).Value = 0;
          }
        }
      }

      this.m_OldValue = newvalue;
    }

    private DtmBo m_Bo;
    private Int32 m_OldValue = -1;
  }

  /// <summary>
  /// Value is the chunk index, and -1 means idle. Setting it to 0 starts a loop: write the index to
  /// the read select index, read the trigger read index, store the bytes, then write the next
  /// index. The loop runs for indices 0 to 4.
  /// </summary>
  internal class DataItemAnalysisRead : DataItem<Int32>, ITransactionCallback
  {
    public DataItemAnalysisRead(Enum enumitem, DtmBo bo) : base(enumitem, -1, false)
    {
      this.m_Bo = bo;

      this.IsVisible = false;

      this.ResetOfflineValueOnDisconnect = true;
    }

    /// <summary>
    /// Stores one chunk as decimal bytes joined by ';', so {10,0,255} becomes "10;0;255". At index
    /// 4, the five lines are joined with '\n' and written to VarAnalysisData. Returns true while
    /// another chunk is wanted. Trace: Value 4 stores the last chunk and becomes 5, which is
    /// greater than 4, so Finished runs and the method returns false.
    /// </summary>
    private Boolean AddValue(Byte[] bdata)
    {
      Boolean bresult = false;

      if (this.Value <= 4)
      {
        {
          String information = "";

          foreach (Byte b in bdata)
          {
            if (information != "")
            {
              information += ";";
            }
            information += b.ToString();
          }

          this.m_AnalysisList.Add(information);
        }

        if (this.Value == 4)
        {
          String information = "";

          foreach (String str in this.m_AnalysisList)
          {
            information = information + str + "\n";
          }

          // The list holds at least the chunk just added, so the string is not empty and removing
          // its trailing newline is in range.
          this.m_Bo.GetDataItem<String>(VAR.VarAnalysisData).Value = information.Substring(0, information.Length - 1);
        }

        this.Value += 1;

        bresult = true;
      }

      if (this.Value > 4)
      {
        this.Finished();
        bresult = false;
      }

      return bresult;
    }

    /// <summary>
    /// Several paths can call this: completion, errors, a refused request and communication
    /// release. The -1 guard makes repeat calls do nothing. Value is reset first, so a re-entry
    /// through OnItemChanged's -1 branch also stops at the guard. After that, cyclic reading
    /// restarts, the activate button is re-enabled, and 0 is written to the trigger select index. A
    /// failure of that write is only reported.
    /// </summary>
    private void Finished()
    {
      if (this.Value != -1)
      {
        this.Value = -1;
        this.IsVisible = false;

        this.m_Bo.CyclicDataReaderStart();

        m_AnalysisList.Clear();

        this.m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerActivate).IsEnabledOffline = true;

        if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_DATATRIGGERSELECT, 0, this.GetBytes((byte)0)), this))
        {
          String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_DATATRIGGERSELECT + ": WriteTransactionrequest failed";

          String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);
          
          this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);
        }
      }
    }

    public override void OnItemChanged(Boolean frompersistentdata)
    {
      base.OnItemChanged(frompersistentdata);

      // Values restored from persistent data are ignored, so loading stored data does not start a
      // device read. Values 1 to 4, set by AddValue, fall through with no action.
      if (!frompersistentdata)
      {
        Int32 newvalue = this.Value;

        if (newvalue != -1)
        {
          // Cyclic reading stays paused for the whole sequence and is restarted in Finished. The
          // activate button is disabled until then.
          if (newvalue == 0)
          {
            this.IsVisible = true;

            this.m_AnalysisList.Clear();

            this.m_Bo.CyclicDataReaderStop();

            this.m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerActivate).IsEnabledOffline = false;

            if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_DATATTRIGGERREADSELECT, 0, this.GetBytes((byte)this.Value)), this))
            {
              String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_DATATTRIGGERREADSELECT + ": WriteTransactionrequest failed";
              String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);

              this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

              this.Finished();

              return;
            }
          }
        }
        else
        {
          this.Finished();
        }
      }
    }

    public override void OnCommunicationReleased()
    {
      base.OnCommunicationReleased();

      this.Finished();
    }

    public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
    {
    }

    /// <summary>
    /// A response with any error text ends the sequence before its type is checked. A write to the
    /// read select index is followed by a read. A read of the trigger read index stores the chunk
    /// and then writes the next index.
    /// </summary>
    public void OnTransactionResponse(BaseTransactionInfo TInfo)
    {
      String errortext = IOLinkXMLConverter.GetErrorText(TInfo);

      if (!String.IsNullOrEmpty(errortext))
      {
        String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), errortext);

        this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

        this.Finished();

        return;
      }

      if (TInfo is IOLinkWriteTransactionInfo)
      {
        IOLinkWriteTransactionInfo info = TInfo as IOLinkWriteTransactionInfo;

        if (info.WriteIndex == DtmConsts.CINDEX_DATATTRIGGERREADSELECT)
        {
          if ((info.CommError == enumCommError.CE_NOERROR) && (info.IoLinkErrorCode == 0))
          {
            if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkReadTransactionInfo.MakeReadTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_DATATRIGGERREAD, 0, true), this))
            {
              String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_DATATRIGGERREAD + ": ReadTransactionrequest failed";

              String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);

              this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

              this.Finished();

              return;
            }
          }
          else
          {
            this.Finished();
          }
        }
      }
      else if (TInfo is IOLinkReadTransactionInfo)
      {
        IOLinkReadTransactionInfo info = TInfo as IOLinkReadTransactionInfo;

        if (info.ReadIndex == DtmConsts.CINDEX_DATATRIGGERREAD)
        {
          if ((info.CommError == enumCommError.CE_NOERROR) && (info.IoLinkErrorCode == 0))
          {
            if (this.AddValue(info.DataResponse))
            {
              // AddValue has already incremented Value, so after chunk 0 this writes index 1.
              if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_DATATTRIGGERREADSELECT, 0, this.GetBytes((byte)this.Value)), this))
              {
                String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_DATATTRIGGERREADSELECT + ": WriteTransactionrequest failed";

                String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);

                this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

                this.Finished();

                return;
              }
            }
          }
          else
          {
            this.Finished();
          }
        }
      }
    }

    private DtmBo m_Bo;

    private System.Collections.Generic.List<String> m_AnalysisList = new System.Collections.Generic.List<String>();
  }


  /// <summary>
  /// Exports the VarAnalysisData item to a file, using ';' as the CSV separator.
  /// </summary>
  internal class DataItemAnalysisSave : DataItem<Int32>
  {
    public DataItemAnalysisSave(Enum variable, DtmBo bo) : base(variable, 0, false)
    {
      this.ReadOnlyOffline = enumReadOnlyHandling.ReadOnly;

      this.m_Bo = bo;
    }

    public override void OnUIItemChanged()
    {
      base.OnUIItemChanged();

      ExportImportDeviceData exportimport = new ExportImportDeviceData(this.m_Bo) { CSVSeparator = ";" };

      exportimport.ExportToFile(VAR.VarAnalysisData.ToString());
    }

    private DtmBo m_Bo;
  }

  /// <summary>
  /// Imports analysis data with ';' as the CSV separator. It passes VarAnalysisDataLoad,
  /// VarAnalysisData and a localized error text to ImportFromFile.
  /// </summary>
  internal class DataItemAnalysisOpen : DataItem<Int32>
  {
    public DataItemAnalysisOpen(Enum variable, DtmBo bo) : base(variable, 0, false)
    {
      this.ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;

      this.m_Bo = bo;
    }

    public override void OnUIItemChanged()
    {
      base.OnUIItemChanged();

      ExportImportDeviceData exportimport = new ExportImportDeviceData(this.m_Bo) { CSVSeparator = ";" };

      exportimport.ImportFromFile(VAR.VarAnalysisDataLoad.ToString(), VAR.VarAnalysisData.ToString(), this.m_Bo.GetLangString(VAR.MsgDataFileLoadErrorNoAnalysisInformation.ToString(), "Invalid File"));
    }

    private DtmBo m_Bo;
  }

  /// <summary>
  /// When teach-in state changes into 3 or 7, the parameter set 4 thresholds command is read once,
  /// with the response routed to the business object. The teach-in read index is then set to 0,
  /// which starts DataItemTeachinRead. The first online value is only remembered.
  /// </summary>
  internal class DataItemTeachinState : DataItem<Int32>
  {
    public DataItemTeachinState(Enum enumitem, DtmBo bo) : base(enumitem, -1, false)
    {
      this.m_Bo = bo;

      this.ReadOnlyOffline = enumReadOnlyHandling.ReadWriteButNoSend;
    }

    public override void OnOnlineItemChanged()
    {
      base.OnOnlineItemChanged();

      Int32 newvalue = this.ValueOnline;

      if (this.m_OldValue >= 0)
      {
        if (this.m_OldValue != newvalue)
        {
          if ((newvalue == 3) || (newvalue == 7))
          {
            // The command is looked up once and then cached for later state changes.
            if (this.m_Cmd == null)
            {
              this.m_Cmd = this.m_Bo.GetCmd((int)VAR.VarParameterSet4UpperThreshold);
            }

            TransactionInfo bti = this.m_Cmd.GetReadTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference);

            bti.Type = CWBaseDefinitions.TRANSACTION_TYPE.ReadOnly;

            // The business object is the callback here, so the threshold response goes to it and
            // not to this item.
            this.m_Bo.DTMModule.CommModule.TransactionRequest(bti, this.m_Bo);

            this.m_Bo.GetDataItem<Int32>(VAR.VarTeachinReadIndex).Value = 0;
          }
        }
      }

      this.m_OldValue = newvalue;
    }

    private DtmBo m_Bo;

    private SELBERO.DTM.Cmds.BaseCmd m_Cmd;

    private Int32 m_OldValue = -1;
  }

  /// <summary>
  /// Value counts histogram blocks, and -1 means idle. Setting it to 0 moves it to 1, writes 32
  /// zero bytes to the histogram index, and then reads that index 16 times. Each read yields 16
  /// word values.
  /// </summary>
  internal class DataItemTeachinRead : DataItem<Int32>, ITransactionCallback
  {
    public DataItemTeachinRead(Enum enumitem, DtmBo bo) : base(enumitem, -1, false)
    {
      this.m_Bo = bo;

      this.IsVisible = false;

      this.ResetOfflineValueOnDisconnect = true;
    }

    /// <summary>
    /// Takes 16 words at byte offsets 0, 2, ... 30 of the response. Once 256 values are collected
    /// (16 blocks of 16), they are joined with ';' into VarTeachinData. Trace: Value starts at 1,
    /// so block 16 fills the list and Value becomes 17, which is greater than 16. Finished then
    /// runs and the method returns false, which stops further reads.
    /// </summary>
    private Boolean AddValue(Byte[] rdata)
    {
      Boolean bresult = false;

      if (this.Value <= 16)
      {
        for (Int32 i = 0; i < 16; i++)
        {
          this.m_TeachList.Add(this.GetValueWord(rdata, i * 2));
        }

        if (this.m_TeachList.Count == 16 * 16)
        {
          String information = "";

          foreach (Int32 value in this.m_TeachList)
          {
            information = information + value.ToString() + ";";
          }

          this.m_Bo.GetDataItem<String>(VAR.VarTeachinData).Value = information.Substring(0, information.Length - 1);
        }

        this.Value += 1;

        bresult = true;
      }

      if (this.Value > 16)
      {
        this.Finished();
        bresult = false;
      }

      return bresult;
    }

    /// <summary>
    /// Idempotent through the -1 guard, like the analysis reader. It re-enables the teach-in start
    /// button, restarts cyclic reading and drops the collected values.
    /// </summary>
    private void Finished()
    {
      if (this.Value != -1)
      {
        this.Value = -1;
        this.IsVisible = false;

        this.m_Bo.GetDataItem(VAR.ButtonTeachinStart).IsEnabledOffline = true;

        this.m_Bo.CyclicDataReaderStart();

        this.m_TeachList.Clear();
      }
    }

    public override void OnItemChanged(Boolean frompersistentdata)
    {
      base.OnItemChanged(frompersistentdata);

      if (!frompersistentdata)
      {
        Int32 newvalue = this.Value;

        if (newvalue != -1)
        {
          if (newvalue == 0)
          {
            this.IsVisible = true;

            // Counting from 1 makes the greater-than-16 check stop after exactly 16 blocks. A
            // re-entry with value 1 does nothing in this method.
            this.Value = 1;

            this.m_Bo.GetDataItem(VAR.ButtonTeachinStart).IsEnabledOffline = false;

            this.m_TeachList.Clear();

            this.m_Bo.CyclicDataReaderStop();

            // The completed write to the histogram index triggers the first read in
            // OnTransactionResponse.
            if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_TEACHHISTOGRAMM, 0, new Byte[32]), this))
            {
              String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_TEACHHISTOGRAMM + ": WriteTransactionrequest failed";
              String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);

              this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

              this.Finished();

              return;
            }
          }
        }
        else
        {
          this.Finished();
        }
      }
    }

    public override void OnCommunicationReleased()
    {
      base.OnCommunicationReleased();

      this.Finished();
    }

    public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
    {
    }

    /// <summary>
    /// Any response with error text ends the sequence first. After that, any write response for the
    /// histogram index starts reading, and each read response is stored by AddValue before the next
    /// read is requested.
    /// </summary>
    public void OnTransactionResponse(BaseTransactionInfo TInfo)
    {
      String errortext = IOLinkXMLConverter.GetErrorText(TInfo);

      if (!String.IsNullOrEmpty(errortext))
      {
        String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), errortext);
        this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

        this.Finished();

        return;
      }

      if (TInfo is IOLinkWriteTransactionInfo)
      {
        IOLinkWriteTransactionInfo info = TInfo as IOLinkWriteTransactionInfo;

        if (info.WriteIndex == DtmConsts.CINDEX_TEACHHISTOGRAMM)
        {
          if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkReadTransactionInfo.MakeReadTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_TEACHHISTOGRAMM, 0, true), this))
          {
            String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_TEACHHISTOGRAMM + ": ReadTransactionrequest failed";

            String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);

            this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

            this.Finished();

            return;
          }
        }
      }
      else if (TInfo is IOLinkReadTransactionInfo)
      {
        IOLinkReadTransactionInfo info = TInfo as IOLinkReadTransactionInfo;

        if (info.ReadIndex == DtmConsts.CINDEX_TEACHHISTOGRAMM)
        {
          if (this.AddValue(info.DataResponse))
          {
            if (!this.m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkReadTransactionInfo.MakeReadTransaction(this.m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_TEACHHISTOGRAMM, 0, true), this))
            {
              String cmdinfo = "IoLink Index: " + DtmConsts.CINDEX_TEACHHISTOGRAMM + ": ReadTransactionrequest failed";

              String msgstr = this.m_Bo.GetLangStringMsg(VAR.MsgSendCmdError.ToString(), cmdinfo);

              this.m_Bo.DTMModule.Events.OnErrorMessage(msgstr);

              this.Finished();

              return;
            }
          }
        }
      }
    }

    private DtmBo m_Bo;

    private System.Collections.Generic.List<Int32> m_TeachList = new System.Collections.Generic.List<Int32>();
  }

  /// <summary>
  /// Hidden at construction and shown by teach-in start. On click it hides itself and cancel, shows
  /// start, and sends the stop command. A failure reverses those visibility changes.
  /// </summary>
  internal class DataItemCmdTeachinStop : DataItemCmd
    {
      public DataItemCmdTeachinStop(Enum enumitem, DtmBo bo) : base(enumitem, bo, DtmConsts.CCMD_TEACHINSTOP)
      {
        this.ReadOnlyOffline = enumReadOnlyHandling.ReadWriteButNoSend;

        this.IsVisible = false;
      }

      public override void OnUIItemChanged()
      {
        base.OnUIItemChanged();

        this.IsVisible = false;

        Bo.GetDataItem(VAR.ButtonTeachinStart).IsVisible = true;
        Bo.GetDataItem(VAR.ButtonTeachinCancel).IsVisible = false;

        this.StartCmd();
      }

      protected override void OnCmdFailed(IOLinkWriteTransactionInfo info)
      {
        base.OnCmdFailed(info);
        this.IsVisible = true;
        
        Bo.GetDataItem(VAR.ButtonTeachinStart).IsVisible = false;
        Bo.GetDataItem(VAR.ButtonTeachinCancel).IsVisible = true;
      }
    }
}
