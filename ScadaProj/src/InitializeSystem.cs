/*
 * Steps through a list of device configurations one at a time. For each selected device it starts
 * a background thread that runs a Send command, and it shows the device's progress on a form.
 * StartConf, NextConf and BeckConf all drive a small state machine in MyTask, keyed by command and
 * indexSelect. Log and status updates from the worker thread are posted back through the
 * SynchronizationContext captured in the constructor, so the object should be created on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ScadaProj
{
    class InitializeSystem
    {
        /// <summary>
        /// Captured in the constructor; if that thread has no context this is null, and the Post
        /// calls would throw.
        /// </summary>
        private SynchronizationContext _context;
        /// <summary>
        /// Setting any value, true or false, also cancels the running send through ThStop.
        /// </summary>
        public bool Cancel { get { return cancel; } set { cancel = value; ThStop("Настройка отменена"); } }

        private readonly IFormSystemConfig _view;     // [ Option for Form ]
        private List<IAddDeviceConfig> listDev;     // List Devic

        private Device Device = new Device();
        /// <summary>
        /// Device handled by the current worker thread; it is cleared once its IsOkWrite is seen in
        /// the PROCESS state.
        /// </summary>
        private IAddDeviceConfig devWrite = null;

        private int indexSelect = 0;

        private Send SendCommand;
        private Thread th = null;
        /// <summary>
        /// State for MyTask: START launches a worker, PROCESS waits for the write to finish, and
        /// NEXT and BECK cancel the send and move the index.
        /// </summary>
        private int command = (int)NEXT_CONF.START;

        /// <summary>
        /// Static, so it is shared by every instance, and each constructor resets it to false.
        /// </summary>
        private static bool cancel = false;

        public InitializeSystem(IFormSystemConfig _view, List<IAddDeviceConfig> listDev)
        {
            this._view = _view;
            this.listDev = listDev;
            cancel = false;
            _context = SynchronizationContext.Current;
        }
        public bool NextConf()
        {
            bool b = false;
            // With three devices, NextConf moves on from index 0 or 1 but returns false at index
            // 2.
            if (indexSelect < (listDev.Count - 1))
            {
                b = true;
                command = (int)NEXT_CONF.NEXT;
                MyTask();
            }
            return b;
        }
        public bool BeckConf()
        {
            bool b = false;
            // Going back is refused at index 0.
            if (indexSelect > 0)
            {
                b = true;
                command = (int)NEXT_CONF.BECK;
                MyTask();
            }
            return b;
        }
        public void StartConf()
        {
            MyTask();
        }

        private void MyTask()
        {
            // Past the last device the run is marked cancelled and no worker starts.
            if (indexSelect > listDev.Count - 1)
            {
                cancel = true;
                return;
            }
            CommonTools.Delay(1000, AppDomain.CurrentDomain);
            switch (command)
            {
                case (int)NEXT_CONF.START:
                    {
                        // A new thread starts only when none exists or the previous one has ended,
                        // so only one worker runs at a time.
                        if (th == null || th.IsAlive == false)
                        {
                            this.ThStart();
                            command = (int)NEXT_CONF.PROCESS;
                        }
                    }
                    break;
                case (int)NEXT_CONF.PROCESS:
                    {
                        // Nothing here waits on the worker: the index only advances when MyTask is
                        // called again after the device reports IsOkWrite, and the recursion then
                        // starts the next device.
                        if (devWrite != null)
                        {
                            if (devWrite.IsOkWrite == true)
                            {
                                devWrite = null;
                                indexSelect++;
                                command = (int)NEXT_CONF.START;
                                MyTask();
                            }
                        }
                    }
                    break;
                case (int)NEXT_CONF.BECK: // [ Переход к настройке предыдущего устройства ]
                    {
                        ThStop("Переход к настройке предыдущего устройства");
                        indexSelect--;
                        command = (int)NEXT_CONF.START;
                        MyTask();
                    }
                    break;
                case (int)NEXT_CONF.NEXT: // [ Переход к настройке следующего устройства ]
                    {
                        ThStop("Переход к настройке следующего устройства");
                        indexSelect++;
                        command = (int)NEXT_CONF.START;
                        MyTask();
                    }
                    break;
            }
        }

        private void ThStart()
        {
            // indexSelect must be within listDev here; MyTask checks the upper bound before
            // reaching this.
            devWrite = listDev[indexSelect];
            FocusEnter();
            SendCommand = new Send(Master.UM, devWrite);
            // A new Send is built for each device, so the handlers are attached to the fresh
            // instance each time.
            SendCommand.ProcessChenged += new Action<string>(sendCommand_ProcessChenged);
            SendCommand.ProcessData += new Action<byte[]>(sendCommand_ProcessData);
            SendCommand.WorkCompleted += new Action<bool>(sendCommand_WorkCompleted);

            th = new Thread(new ThreadStart(SendCommand.SendCommand));
            // A background thread does not keep the process alive on exit.
            th.IsBackground = true;
            th.Name = "WriteReadConf";
            th.Start();
        }

        private void sendCommand_WorkCompleted(bool canc)
        {
        }

        private void sendCommand_ProcessData(byte[] data)
        {
            // Frames of 20 bytes or fewer, or frames that arrive with no device selected, are
            // ignored.
            if ((devWrite != null) && (data != null) && data.Length > 20)
            {
                if (SendCommand.GetMaster == (int)Master.UM)
                {
                    devWrite.DecodeData(data);
                    return;
                }
            }
        }

        private void sendCommand_ProcessChenged(string ProcessChenged)
        {
            // Raised on the worker thread, so the form update is posted to the captured context.
            _context.Post(s =>
            {
                _view.Log = ProcessChenged;
            }, null);
        }

        private void FocusEnter()
        {
            _context.Post(s =>
            {
                // Runs on the UI context; every element must be an AddDeviceConfig or the cast
                // throws.
                foreach (AddDeviceConfig c in listDev)
                {
                    c.FocusColor = false;
                }
                listDev[indexSelect].FocusColor = true;
                _view.Status = string.Format("Настройка {0} с адресом {1}", listDev[indexSelect].Type, listDev[indexSelect].Adr);
            }, null);
        }

        private void ThStop(string text)
        {
            // Before the first ThStart there is no Send, so the status text is left unchanged.
            if (SendCommand != null)
            {
                SendCommand.Cancel = true;
                _view.Status = text;
            }
        }
    }

}
