using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Связи опроса: звук тревоги, журналы, события БСУ-КЕ ведомым элементам, кнопки перехода на окна.
    /// </summary>
    public partial class FormMain
    {
        private UserControlPlay play;                   // звук тревоги стартового окна

        private IEnumerable<ScadaLogEvent> Logs { get { return arrayObj.MyForm.Values.SelectMany(f => f.ListLog.Values); } }

        private IEnumerable<ScadaObj> Objects { get { return arrayObj.MyForm.Values.SelectMany(f => f.ListObj.Values); } }

        /// <summary> RUN: события устройств уходят к звуку, журналам, ведомым элементам и кнопкам окон. </summary>
        private void LinkRun()
        {
            // Звук тревоги включают в свойствах стартового окна.
            ScadaObjForm start = arrayObj.MyForm.Values.FirstOrDefault(f => f.StartForm);
            if (start != null && (start.AllSound || start.LocalSound))
            {
                start.MySound = new SoundPlay() { AllSound = start.AllSound, LocalSound = start.LocalSound, PathAllSound = start.PathSound };
                play = new UserControlPlay() { Anchor = AnchorStyles.Top | AnchorStyles.Right };
                play.Location = new Point(gbSystem.DisplayRectangle.Right - play.Width, gbSystem.DisplayRectangle.Top);
                play.MySound = start.MySound;
                gbSystem.Controls.Add(play);
                play.BringToFront();
            }
            foreach (ScadaObjDev dev in Devices)
            {
                dev.EventSound -= Dev_EventSound;
                dev.EventSound += Dev_EventSound;
                dev.NewEventLog -= Dev_NewEventLog;
                dev.NewEventLog += Dev_NewEventLog;
                dev.NewEventDev -= Dev_NewEventDev;
                dev.NewEventDev += Dev_NewEventDev;
                dev.LogList.NewEvent -= BsuKe_NewLogEvent;
                dev.LogList.NewEvent += BsuKe_NewLogEvent;
                // У БСУ-КЕ нет своего контрола, а DecodeData разбирает его кадр только при подписчике UpdateByte.
                dev.UpdateByte -= BsuKe_UpdateByte;
                if (dev.TypeDevice == TypeObjScada.BsuKe) dev.UpdateByte += BsuKe_UpdateByte;
            }
            foreach (ScadaObj obj in Objects) CommonTools.ArrayDevAlert.NewEventForm += obj.ArrayDevAlert_NewEventForm;
            foreach (UserControlTxt bt in canvas.Values.SelectMany(pn => pn.ControlsUser.OfType<UserControlTxt>()))
            {
                bt.ClickControl -= Bt_ClickControl;
                bt.ClickControl += Bt_ClickControl;
            }
        }

        /// <summary> STOP: звук стихает вместе с опросом, кнопки отключаются от общего списка тревог. </summary>
        private void UnlinkRun()
        {
            foreach (ScadaObj obj in Objects) CommonTools.ArrayDevAlert.NewEventForm -= obj.ArrayDevAlert_NewEventForm;
            if (play != null) play.Dispose();
            play = null;
        }

        private void Dev_EventSound(object sender, DevSound e)
        {
            if (((ScadaObjDev)sender).Sound && play != null) play.MySound.NewEventSound(e);
        }

        /// <summary>
        /// Запись устройства уходит в журнал, выбранный устройством (LoRa: его личный журнал), и в
        /// журналы, чей источник оно.
        /// </summary>
        private void Dev_NewEventLog(object sender, SzMessage e)
        {
            ScadaObjDev dev = (ScadaObjDev)sender;
            foreach (ScadaLogEvent log in Logs.Where(l => l.MyId == dev.IdInDev || l.MyId == dev.IdLogLoraDev || l.IdInDev == dev.MyId)) log.NewEvent(e);
        }

        /// <summary> Событие источника (БСУ-КЕ или автономного устройства) доходит до его ведомых элементов. </summary>
        private void Dev_NewEventDev(object sender, EventArgs e)
        {
            ScadaObjDev src = (ScadaObjDev)sender;
            foreach (ScadaObjDev slave in Devices.Where(d => d.IdInDev == src.MyId && d != src).ToList())
                slave.NewEvent(src.DataEvent, slave.ValveForTheBsuke, src);
        }

        /// <summary> Новая запись журнала БСУ-КЕ (его LogList). </summary>
        private void BsuKe_NewLogEvent(object sender, EventArgs e)
        {
            ScadaObjDev bsu = Devices.First(d => d.LogList == sender);
            LogEvent ev = bsu.LogList[bsu.LogList.Count - 1];
            Dev_NewEventLog(bsu, new SzMessage() { Adr = ev.AdrEvent, Dev = bsu.TypeDevice, Name = bsu.Name, Message = ev.TxtEvent });
        }

        /// <summary> Кнопка во время опроса показывает окно, на которое ссылается. </summary>
        private void Bt_ClickControl(object sender, EventArgs e)
        {
            Guid id = ((UserControlTxt)sender).MyTxt.IdGoForm;
            if (MessageService.ProjectRun && canvas.ContainsKey(id)) ShowForm(id);
        }

        private static void BsuKe_UpdateByte(object sender, EventArgs e)
        {
        }
    }
}
