/*
 * Reads one command as read-only, once per period. The caller passes the current time to Poll,
 * which starts a read when it is due and no earlier read is still open. The answer goes to the
 * business object before the reader is freed, and Restart makes the next Poll due at once.
 */
using System;
using CWBaseDefinitions;
using CWGenericBase;

namespace SELBERO.DTM.Cmds
{
    /// <summary>
    /// Reads one command again every period while the DTM is online (online values only). A new
    /// read starts only after the previous one was answered.
    /// </summary>
    public class CyclicCmdReader : ITransactionCallback
    {
        private BaseDTM m_Dtm;
        private BaseCmd m_Cmd;
        private TimeSpan m_Period;
        private DateTime m_Due = DateTime.MinValue;
        private volatile bool m_Busy;

        public CyclicCmdReader(BaseDTM dtm, BaseCmd cmd, int periodms)
        {
            m_Dtm = dtm;
            m_Cmd = cmd;
            m_Period = TimeSpan.FromMilliseconds(periodms);
        }

        internal void Poll(DateTime now)
        {
            if (m_Busy || now < m_Due)
            {
                return;
            }
            // The next due time counts from this poll, not from the answer: with a 500 ms period,
            // a poll at time t makes the next one due at t+500 ms.
            m_Due = now + m_Period;
            TransactionInfo info = m_Cmd.GetReadTransaction(m_Dtm.CommModule.CommunicationReference);
            info.Type = TRANSACTION_TYPE.ReadOnly;
            m_Busy = true;
            // A request that was not sent gets no answer, so clearing Busy lets the next due poll
            // try again.
            if (!m_Dtm.CommModule.TransactionRequest(info, this))
            {
                m_Busy = false;
            }
        }

        internal void Restart()
        {
            m_Due = DateTime.MinValue;
        }

        public void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            m_Dtm.BOModule.OnTransactionResponse(TInfo);
            m_Busy = false;
        }
    }
}
