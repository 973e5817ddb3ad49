using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Device modes are compared as Russian strings such as "Мастер", "Ведомый" or "Шлюз",
    /// sometimes exactly and sometimes with IndexOf. IndexOf(string) is case-sensitive, so a
    /// substring test for "Шлюз" does not match "Проводной мастершлюз" or "Радио мастершлюз", and a
    /// test for "Мастер" does not match "Радио мастер".
    /// </summary>
    class PresenterSystemConfig
    {
        private readonly IFormSystemConfig _view;
        /// <summary>
        /// Ordered device list mirrored by the diagram. ControlDev lets the first device be only
        /// "Мастер" or "Радио мастер", so index 0 is read everywhere as the master, and
        /// listDev[0].Slave is the running address counter for devices attached to it.
        /// </summary>
        private List<IAddDeviceConfig> listDev;
        /// <summary>
        /// Created by StartClick; Next, Back and Cancel do nothing while it is null.
        /// </summary>
        private InitializeSystem MySystem;
         /// <summary>
         /// Set by AddDevLoc when a device is placed between existing ones; AddDev reads and clears
         /// it in the same call and rebuilds the list instead of appending.
         /// </summary>
         bool refresh  = false;
        /// <summary>
        /// Index in listDev of the leader, gateway or master whose Slave and AdrLo counters the
        /// next addition or deletion updates; 0 stands for the master. ClearClick resets it,
        /// opening or rebuilding sets it to the last "Ведущий", and DetectedMaster clamps it back
        /// to 0 when it points past the end.
        /// </summary>
        int indexMaster = 0;
        public PresenterSystemConfig(IFormSystemConfig _view)
        {
            this._view = _view;
            listDev = new List<IAddDeviceConfig>();

            // Before any device exists, the only mode offered is "Мастер", which ControlDev also
            // requires for an empty list.
            _view.Edit = new string[] {"Мастер"};

            // Each handler is subscribed once here and kept for the presenter's lifetime; nothing
            // in this class unsubscribes them.
            _view.StartClick += new EventHandler(_view_StartClick);
            _view.ClearClick += new EventHandler(_view_ClearClick);
            _view.CancelClick += new EventHandler(_view_CancelClick);
            _view.BeckClick += new EventHandler(_view_BeckClick);
            _view.NextClick += new EventHandler(_view_NextClick);
            _view.AddClick += new EventHandler(_view_AddClick);
            _view.DelClick += new EventHandler(_view_DelClick);
            _view.EditClick += new EventHandler(_view_EditClick);
            _view.FocusClick += new EventHandler(_view_FocusClick);
            _view.ValidatClick += new EventHandler(_view_ValidatClick);
            _view.OpenSystemClick += new EventHandler(_view_OpenSystemClick);
            _view.SaveSystemClick += new EventHandler(_view_SaveSystemClick);
            _view.SendScadaClick += new EventHandler(_view_SendScadaClick);
        }

        /// <summary>
        /// отправка системы на сервер
        /// </summary>
        private void _view_SendScadaClick(object sender, EventArgs e)
        {
            // A transfer needs at least one device and a range StartAdr..StopAdr that is ordered
            // and ends no higher than the Adr of the last listed device. For example, with the
            // last device at Adr 12, a range 3..14 is refused, while 3..12 is passed to
            // App.SetList.
            if (listDev == null || listDev.Count == 0 || _view.StartAdr > _view.StopAdr || _view.StopAdr > listDev[listDev.Count - 1].Adr)
            {
                MessageService.ShowExclamation("Не корректное действие, нет устройств или не соответствует диапазон адресов для переноса");
                return;
            }
            App.SetList(listDev, _view.StartAdr, _view.StopAdr);
        }
        /// <summary>
        /// сохранение системы в файл
        /// </summary>
        private void _view_SaveSystemClick(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves nothing written; the filter limits the choice to *.data
            // files.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Файлы системы|*.data";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;                
                SystemConf system = new SystemConf();

                // Devices are stored in listDev order, and that order matters: opening a file
                // replays it to decide which connection picture to draw for each device.
                foreach (IAddDeviceConfig d in listDev)
                {
                    system.Add(d.AdrLo, d.Adr, d.AdrBsu, d.LocationGetX, d.LocationGetY, d.Type, d.IndexBranch,
                        d.Master, d.Radio, d.Slave, d.Channel, d.NumR, d.PowerR, d.ChnRMaster,d.IdDevice, d.IdMaster);
                }
                
                system.Serialize(path);
            }
        }
        /// <summary>
        /// открытие системы из файла
        /// </summary>
        private void _view_OpenSystemClick(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Файлы системы|*.data";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;               
                SystemConf system = new SystemConf();
                // DeSerialize returns the loaded instance; the one created above only serves to
                // call it. A file it refuses leaves the current layout in place.
                try { system = system.DeSerialize(path); }
                catch (Exception ex) { MessageService.ShowError(ex.Message); return; }
               
                // Once the file has loaded, the form and listDev are reset the same way as in
                // RefreshSystem. indexMaster is not reset here and changes only if a loaded device
                // is a "Ведущий".
                _view.Index = 0;
                _view.AddSystemD = null;
                listDev.Clear();
                _view.Edit = new string[] { "Мастер" };
                _view.AdrMaster = 1;
               
                AddDeviceConfig add = new AddDeviceConfig();
                int x = 0, y = 0;
                // A negative first coordinate is shifted so that it becomes 10, and the same shift
                // is applied to every device. For example, X = -40 gives x = 50. Only the first
                // device is examined; a file saved from an empty system opens empty.
                if (system.Count > 0 && system[0].LocationGetX < 0) x = 10 - system[0].LocationGetX;
                if (system.Count > 0 && system[0].LocationGetY < 0) y = 10 - system[0].LocationGetY;

              

                // Each saved device becomes a new AddDeviceConfig with shifted coordinates. The
                // picture passed to AddSystemDevice describes the line joining it to what is
                // already drawn, so it is chosen from listDev before the device is appended at the
                // end of the iteration.
                for (int i = 0; i < system.Count; i++)
                {
                    add = new AddDeviceConfig();
                    add.Type = system[i].Type;
                    add.AdrLo = system[i].AdrLo;
                    add.Adr = system[i].Adr;
                    add.AdrBsu = system[i].AdrBsu;
                    add.Location = new Point(system[i].LocationGetX + x, system[i].LocationGetY + y);
                    add.IndexBranch = system[i].IndexBranch;
                    add.Radio = system[i].Radio;
                    add.Master = system[i].Master;
                    add.Slave = system[i].Slave;
                    add.Channel = system[i].Channel;
                    add.NumR = system[i].NumR;
                    add.PowerR = system[i].PowerR;
                    add.ChnRMaster = system[i].ChnRMaster;
                    add.IdDevice = system[i].IdDevice;
                    add.IdMaster = system[i].IdMaster;
                    // temp is 0 for the first device and for any device owned directly by the
                    // master (IdMaster equal to the first device's IdDevice); otherwise it is the
                    // device's own position i. For example, the third device (i = 2) owned by a
                    // gateway gets temp = 2, and that value later becomes the selected index.
                    int temp = 0;
                    if (listDev.Count > 0 && listDev[0].IdDevice == add.IdMaster) 
                    {
                        temp = 0;
                    }
                    else if (listDev.Count > 0 && listDev[0].IdDevice != add.IdMaster)
                    {
                        temp = i;
                    }

                    if (temp == 0) //в случае если мастер (условия для линии между устройствами)
                    {
                        // The very first device is the master itself and is drawn with line2.
                        if (listDev.Count == 0) _view.AddSystemDevice(add, numPicture.line2);

                        // A device in the same branch as the previous one continues the row: r2
                        // when the previous device is radio, line2 otherwise.
                        if (listDev.Count > 0 && add.IdMaster == listDev[0].IdDevice && listDev[(listDev.Count - 1)].IndexBranch == add.IndexBranch)
                        {
                            if (listDev[(listDev.Count - 1)].Radio == false)
                                _view.AddSystemDevice(add, numPicture.line2);
                            else _view.AddSystemDevice(add, numPicture.r2);
                        }
                        else if (listDev.Count > 0 && add.IdMaster == listDev[0].IdDevice && listDev[(listDev.Count - 1)].IndexBranch != add.IndexBranch)
                        {
                            // A device opening a new master branch continues the master's row when
                            // only the master exists. When it sits exactly one step right (X +
                            // 250) and one row down (Y + 200) of the master, it gets line3 or r3.
                            // Otherwise it gets line1 or r1 if FindLoc finds no device at the
                            // tested point, and no picture call is made when FindLoc does find
                            // one. The radio variants follow the master's Radio flag.
                            if (listDev.Count == 1)
                            {
                                if (listDev[0].Radio == true) _view.AddSystemDevice(add, numPicture.r2); 
                                else _view.AddSystemDevice(add, numPicture.line2);
                            }

                            else if (listDev[0].LocationGetX + 250 == add.LocationGetX && listDev[0].LocationGetY + 200 == add.LocationGetY)
                            {
                                if (listDev[0].Radio == true) _view.AddSystemDevice(add, numPicture.r3);
                                else _view.AddSystemDevice(add, numPicture.line3);
                            }
                            else if (!FindLoc(listDev[0].LocationGetX + 250, listDev[0].LocationGetX + 200))
                            {
                                if (listDev[0].Radio == true) _view.AddSystemDevice(add, numPicture.r1);
                                else _view.AddSystemDevice(add, numPicture.line1);
                            }

                        }
                    }
                    else //если не мастер
                    {
                        // Devices owned by something other than the master switch the form label
                        // to the slave-adding prompt.
                        _view.TextM = "Добавить ведомых:";
                        if (listDev[(listDev.Count - 1)].LocationGetY == add.LocationGetY && listDev[(listDev.Count - 1)].LocationGetX < add.LocationGetX)//если текущие устройство имеет более высокий X чем предыдущее (условия для линии между устройствами)
                        {
                            // Continuing a row to the right gives r2 after a radio previous
                            // device, unless that device is a wired gateway ("Проводной
                            // мастершлюз"). A radio device after a "Радио мастершлюз" also gets
                            // r2; every other case gets line2.
                            if (listDev[(listDev.Count - 1)].Radio == true && listDev[(listDev.Count - 1)].Master != "Проводной мастершлюз") _view.AddSystemDevice(add, numPicture.r2);
                            else if (add.Radio == true && listDev[(listDev.Count - 1)].Master == "Радио мастершлюз") { _view.AddSystemDevice(add, numPicture.r2); ; }//если текущее устройство радио мастершлюз и предыдущее радио
                            else _view.AddSystemDevice(add, numPicture.line2);//если не радио устройство
                        }
                        else if (listDev[(listDev.Count - 1)].LocationGetY < add.LocationGetY)//если предыдущее устройство имеет меньший X и больший Y (условия для линии между устройствами)
                        {
                            // temp1 is the device the new row hangs from: the latest
                            // "Ретранслятор" found by scanning back from the second-last device
                            // down to index 1, or the master at 0 when none is found.
                            int temp1 = 0;
                            for (int ii = listDev.Count - 2; ii > 0; ii--)//находим самое первое устройство постороено по оси Y (муж к все остальные по другим осям)
                            {
                                if (listDev[ii].Master == "Ретранслятор")
                                {
                                    temp1 = ii;
                                    break;
                                }
                            }

                            // Applies the same diagonal test as for master branches, this time
                            // against that repeater or the master.
                            if (listDev[temp1].LocationGetX + 250 == add.LocationGetX && listDev[temp1].LocationGetY + 200 == add.LocationGetY)
                            {
                                if (listDev[temp1].Radio == true) _view.AddSystemDevice(add, numPicture.r3);
                                else _view.AddSystemDevice(add, numPicture.line3);
                            }
                            else if (!FindLoc(listDev[temp1].LocationGetX + 250, listDev[temp1].LocationGetX + 200))
                            {
                                if (listDev[temp1].Radio == true) _view.AddSystemDevice(add, numPicture.r1);
                                else _view.AddSystemDevice(add, numPicture.line1);
                            }

                        }
                    }
                    // After the loop, the selection rests on the last device's temp value, so the
                    // form starts with that position selected.
                    _view.Index = temp;
                    // IndexOf matches any mode containing "Ведущий", so indexMaster ends as the
                    // position of the last leader in the file.
                    if (add.Master.IndexOf("Ведущий") > -1) indexMaster = i;
                    listDev.Add(add);
                }
            }
        }

        /// <summary>
        /// проверка устройств на наличие
        /// </summary>
        private bool FindLoc(int x, int y)
        {
            // Reports whether any device sits exactly at (x, y); with fewer than two devices the
            // search is skipped and the answer is false. For example, with devices at (10,10) and
            // (260,10), FindLoc(260,10) is true and FindLoc(260,210) is false.
            bool fl = false;
            if (listDev.Count > 1)
            {
                foreach (IAddDeviceConfig d in listDev)
                {
                    if (d.LocationGetX == x && d.LocationGetY == y)
                    {
                        fl = true;
                        break;
                    }
                }
            }

            return fl;
        }
        /// <summary>
        /// обновление системы
        /// </summary>
        private void RefreshSystem(List<IAddDeviceConfig> temp)
        {

            // Rebuilds the form and listDev from temp using the loading logic: reset, shift, then
            // re-add every device with a recomputed connection picture. AddDev calls it after an
            // insertion in the middle, so every picture after the insertion point is redrawn.
            _view.Index = 0;
            _view.AddSystemD = null;
            listDev.Clear();
            _view.Edit = new string[] { "Мастер" };
            _view.AdrMaster = 1;
               
            AddDeviceConfig add = new AddDeviceConfig();                
            int x = 0, y = 0;
            // temp[0] is read without a count check, so temp must hold at least one device.
            if (temp[0].LocationGetX < 0) x = 10 - temp[0].LocationGetX;
            if (temp[0].LocationGetY < 0) y = 10 - temp[0].LocationGetY;
    

            for (int i = 0; i < temp.Count; i++)
            {
                add = new AddDeviceConfig();
                add.AdrLo = temp[i].AdrLo;
                add.Adr = temp[i].Adr;
                add.AdrBsu = temp[i].AdrBsu;
                add.Location = new Point(temp[i].LocationGetX + x, temp[i].LocationGetY + y);
                add.Type = temp[i].Type;
                add.IndexBranch = temp[i].IndexBranch;
                add.Radio = temp[i].Radio;
                add.Master = temp[i].Master;
                add.Slave = temp[i].Slave;
                add.Channel = temp[i].Channel;
                add.NumR = temp[i].NumR;
                add.PowerR = temp[i].PowerR;
                add.ChnRMaster = temp[i].ChnRMaster;
                add.IdDevice = temp[i].IdDevice;
                add.IdMaster = temp[i].IdMaster;
                // temp1 plays the same role as temp in the loading loop: 0 for devices on the
                // master, otherwise the device's position, and it becomes the selected index.
                int temp1 = 0;
                if (listDev.Count > 0 && listDev[0].IdDevice == add.IdMaster)
                {
                    temp1 = 0;
                }
                else if (listDev.Count > 0 && listDev[0].IdDevice != add.IdMaster)
                {
                    temp1 = i;
                }

                if (temp1 == 0) //в случае если мастер (условия для линии между устройствами)
                {
                    if (listDev.Count == 0) _view.AddSystemDevice(add, numPicture.line2);

                        if (listDev.Count > 0 && add.IdMaster == listDev[0].IdDevice && listDev[(listDev.Count - 1)].IndexBranch == add.IndexBranch)
                        {
                            if (listDev[(listDev.Count - 1)].Radio == false)
                                _view.AddSystemDevice(add, numPicture.line2);
                            else _view.AddSystemDevice(add, numPicture.r2);
                        }
                        else if (listDev.Count > 0 && add.IdMaster == listDev[0].IdDevice && listDev[(listDev.Count - 1)].IndexBranch != add.IndexBranch)
                        {
                            if (listDev.Count == 1)
                            {
                                if (listDev[0].Radio == true) _view.AddSystemDevice(add, numPicture.r2); 
                                else _view.AddSystemDevice(add, numPicture.line2);
                            }

                            else if (listDev[0].LocationGetX + 250 == add.LocationGetX && listDev[0].LocationGetY + 200 == add.LocationGetY)
                            {
                                if (listDev[0].Radio == true) _view.AddSystemDevice(add, numPicture.r3);
                                else _view.AddSystemDevice(add, numPicture.line3);
                            }
                            else if (!FindLoc(listDev[0].LocationGetX + 250, listDev[0].LocationGetX + 200))
                            {
                                if (listDev[0].Radio == true) _view.AddSystemDevice(add, numPicture.r1);
                                else _view.AddSystemDevice(add, numPicture.line1);
                            }

                        }
                    }
                else //если не мастер
                {
                    _view.TextM = "Добавить ведомых:";
                    // A row continuing to the right gets r2 only after a radio previous device
                    // that is not "Проводной мастершлюз"; every other case gets line2.
                    if (listDev[(listDev.Count - 1)].LocationGetY == add.LocationGetY && listDev[(listDev.Count - 1)].LocationGetX < add.LocationGetX)//если текущие устройство имеет более высокий X чем предыдущее (условия для линии между устройствами)
                    {
                        if (listDev[(listDev.Count - 1)].Radio == true && listDev[(listDev.Count - 1)].Master != "Проводной мастершлюз") _view.AddSystemDevice(add, numPicture.r2);
                        else _view.AddSystemDevice(add, numPicture.line2);//если не радио устройство
                    }
                    else if (listDev[(listDev.Count - 1)].LocationGetY < add.LocationGetY)//если предыдущее устройство имеет меньший X и больший Y (условия для линии между устройствами)
                    {
                        int temp2 = 0;
                        // Uses the same backward search for the latest repeater as when loading,
                        // with index 0 as the fallback.
                        for (int ii = listDev.Count - 2; ii > 0; ii--)//находим самое первое устройство постороено по оси Y (муж к все остальные по другим осям)
                        {
                            if (listDev[ii].Master == "Ретранслятор")
                            {
                                temp2 = ii;
                                break;
                            }
                        }

                        if (listDev[temp2].LocationGetX + 250 == add.LocationGetX && listDev[temp2].LocationGetY + 200 == add.LocationGetY)
                        {
                            if (listDev[temp2].Radio == true) _view.AddSystemDevice(add, numPicture.r3);
                            else _view.AddSystemDevice(add, numPicture.line3);
                        }
                        else if (!FindLoc(listDev[temp2].LocationGetX + 250, listDev[temp2].LocationGetX + 200))
                        {
                            if (listDev[temp2].Radio == true) _view.AddSystemDevice(add, numPicture.r1);
                            else _view.AddSystemDevice(add, numPicture.line1);
                        }

                    }
                }
                _view.Index = temp1;
                // indexMaster is left at the last leader in the rebuilt list.
                if (add.Master.IndexOf("Ведущий") > -1) indexMaster = i;
                listDev.Add(add);
            }
        }
        /// <summary>
        /// валидация устройств
        /// </summary>
        private void _view_ValidatClick(object sender, EventArgs e)
        {

            // All four highlight colours are first reset to the system Window colour, so only
            // faults found in this pass stay red.
            foreach (IAddDeviceConfig d in listDev)
            {
                d.SlaveColor = Color.FromName("Window");
                d.AdrColor = Color.FromName("Window");
                d.NumRColor = Color.FromName("Window");
                d.AdrLoColor = Color.FromName("Window");
            }

            if (listDev != null && listDev.Count > 0)
            {
                
                // slave counts the addresses used so far on the master line. nrr is the radio
                // number of the current radio segment, with 99 meaning none recorded yet. index is
                // the position of the "Ведущий" that opened the current sub-branch behind a
                // gateway, or 0 outside such a sub-branch.
                int slave = 0;
                int nrr = 99;
                int index = 0;                
                for (int i = 0; i < listDev.Count; i++)
                {
                    // A "Ведущий" directly after a device whose mode contains "Шлюз" starts a
                    // sub-branch; the pair takes one address on the master line, hence slave++.
                    if (i > 0 && listDev[i - 1].Master.IndexOf("Шлюз") > -1 && listDev[i].Master.IndexOf("Ведущий") > -1)
                    {
                        index = i;
                        slave++;
                    }
                    else if (index != 0 && listDev[i].IndexBranch != listDev[index].IndexBranch)
                    {
                        // A device with a different IndexBranch ends the sub-branch.
                        index = 0;
                    }


                    if (index == 0)
                    {

                        // Radio devices, radio gateways and repeaters are checked for their radio
                        // number. A value above 15 is red; the first one seen, and every radio
                        // gateway, records its number in nrr. A device linked to a radio master
                        // (ChnRMaster) must match the master's NumR, and others must match nrr.
                        // For example, with nrr = 3, a radio slave with NumR 4 is painted red.
                        if (listDev[i].Radio || listDev[i].Master == "Радио мастершлюз" || listDev[i].Master == "Ретранслятор")
                        {
                         
                            if (listDev[i].NumR > 15) listDev[i].NumRColor = Color.Red;
                            else if (nrr == 99 || listDev[i].Master == "Радио мастершлюз")
                            {
                                nrr = listDev[i].NumR;

                            }
                            else if (listDev[i].ChnRMaster && listDev[0].Master == "Радио мастер" && listDev[i].NumR != (listDev[0].NumR))
                            {
                                listDev[i].NumRColor = Color.Red;
                            }
                            else if (listDev[i].NumR > 15)
                            {
                                listDev[i].NumRColor = Color.Red;
                            }
                            else if (nrr < 16 && listDev[i].NumR != nrr)
                            {
                                listDev[i].NumRColor = Color.Red;
                            }

                        }
                        else { nrr = 99; }
                        // Everything except repeaters takes addresses on the master line. The
                        // master counts 1 when its type is ch, co, pd_e or bsu_e; later devices of
                        // those types or bsHl add 1, and bur and brv add 8.
                        if (listDev[i].Master.IndexOf("Ретранслятор") == -1)
                        {
                            if (((listDev[0].Type == TypeDev.ch || listDev[0].Type == TypeDev.co || listDev[0].Type == TypeDev.pd_e || listDev[0].Type == TypeDev.bsu_e) && i == 0))
                                slave++;

                            else if (i != 0 && ((listDev[i].Type == TypeDev.ch || listDev[i].Type == TypeDev.co || listDev[i].Type == TypeDev.pd_e || listDev[i].Type == TypeDev.bsu_e || listDev[i].Type == TypeDev.bsHl)))
                                slave++;

                            else if (i != 0 && (listDev[i].Type == TypeDev.bur || listDev[i].Type == TypeDev.brv))
                                slave = slave + 8;



                            // At the last device, the total must equal the Slave count stored on
                            // the master.
                            if (i == listDev.Count - 1 && slave != listDev[0].Slave) listDev[0].SlaveColor = Color.Red;


                            // A bur or brv must sit at the first of its 8 addresses, slave − 7,
                            // and any other device at slave. For example, a ch master (slave 1),
                            // then a co (slave 2, Adr 2), then a bur (slave 10) expects the bur at
                            // Adr 3.
                            if (i != 0 && ((listDev[i].Type == TypeDev.bur || listDev[i].Type == TypeDev.brv) && listDev[i].Adr != (slave - 7))) listDev[i].AdrColor = Color.Red;
                            else if (i != 0 && listDev[i].Type != TypeDev.bur && listDev[i].Type != TypeDev.brv && listDev[i].Adr != (slave)) listDev[i].AdrColor = Color.Red;
                        }
                    }



                    else if (index != 0 && (i == listDev.Count - 1 || listDev[i + 1].IndexBranch != listDev[index].IndexBranch))
                    {
                        // This is reached when the sub-branch ends at this device, either because
                        // it is last or because the next device is in another branch. The leader
                        // must have Adr 1; the leader's Slave and the gateway's AdrLo and Slave
                        // must all equal the sub-branch size i − index + 1; and the leader's NumR
                        // must match the gateway's. For example, a leader at 5 and a last member
                        // at 7 give a size of 3.
                        if (1 != listDev[index].Adr)
                        {
                            listDev[index].AdrColor = Color.Red;
                        }
                        if ((i - index + 1) != listDev[index].Slave)
                        {
                            listDev[index].SlaveColor = Color.Red;
                        }
                        if ((i - index + 1) != listDev[index - 1].AdrLo)
                        {
                            listDev[index - 1].AdrLoColor = Color.Red;
                        }
                        if (i - index + 1 != listDev[index - 1].Slave)
                        {
                            listDev[index - 1].SlaveColor = Color.Red;
                        }
                        if (listDev[index - 1].NumR != listDev[index].NumR)
                        {
                            listDev[index].NumRColor = Color.Red;
                        }


                    }
                    // Members after the leader add to slave and are numbered from 1 after it. The
                    // member at i must have Adr i − index (for example 2 for i = 7 with the leader
                    // at 5) and must share the gateway's NumR.
                    if (index != 0 && i > index && listDev[index].IndexBranch == listDev[i].IndexBranch)
                    {
                        slave++;
                        if (listDev[i].Adr != (i - index))
                        {
                            listDev[i].AdrColor = Color.Red;
                        }
                        if (listDev[i].NumR != listDev[index - 1].NumR)
                        {
                            listDev[i].NumRColor = Color.Red;
                        }
                    }


                }
            }



        }
        /// <summary>
        /// нажатие мышкой на устройство из списка
        /// </summary>
        void _view_FocusClick(object sender, EventArgs e)
        {
            // An Index of −1 means no row is selected, and nothing happens. Otherwise, only the
            // selected device stays highlighted, and the offered modes are recomputed for it
            // through EditClick.
            if (_view.Index != -1)
            {
                foreach (IAddDeviceConfig d in listDev)
                {
                    d.FocusColor = false;
                }
                listDev[_view.Index].FocusColor = true;
                _view_EditClick(sender, e);
            }
        }
        /// <summary>
        /// редактирование карты системы
        /// </summary>
        private void _view_EditClick(object sender, EventArgs e)
        {

            // Fills _view.Edit with the modes allowed for the next device, based on the name in
            // NameEdit, the selected device's mode and the current first offered mode. Branches
            // are tested in order and the first match wins. An array holding only an empty string
            // offers no mode, which ControlDev rejects. With devices present and no branch
            // matching, Edit keeps its previous value.
            string dev = _view.NameEdit;
            if (listDev != null && listDev.Count > 0)
            {
                // Slave and gateway modes are offered in three cases: a signalling device added
                // outside a "Шлюз" device, a current first mode that is a master mode (the list
                // has just received its master), or a selected leader.
                if ((dev.IndexOf("Сигнализатор") > -1 && listDev[_view.Index].Master.IndexOf("Шлюз") == -1) || (_view.Edit[0] == "Мастер" || _view.Edit[0] == "Радио мастер") || listDev[_view.Index].Master.IndexOf("Ведущий")>-1)
                {
                    _view.Edit = new string[] { "Ведомый", "Проводной мастершлюз", "Радио мастершлюз" };
                   
                }
                else if (listDev[_view.Index].Master.IndexOf("Шлюз") > -1)
                {
                    // Behind a device whose mode contains "Шлюз", names containing "БРВ", "БУР",
                    // "БСУ-Е", "БСУ-КЕ" or "Блок связи" get no mode, and any other device can only
                    // become a "Ведущий".
                    if ((dev.IndexOf("БРВ") > -1 || dev.IndexOf("БУР") > -1 || dev.IndexOf("БСУ-Е") > -1 || dev.IndexOf("БСУ-КЕ") > -1) || dev.IndexOf("Блок связи") > -1)
                        _view.Edit = new string[] { "" };
                    else _view.Edit = new string[] { "Ведущий" };
                }
                else if (dev.IndexOf("Блок связи") > -1 && _view.Dev != TypeDev.bsHl)
                {
                    // A "Блок связи" whose type is not bsHl may become either kind of gateway, a
                    // "Шлюз" or a "Ретранслятор".
                    _view.Edit = new string[] { "Проводной мастершлюз", "Радио мастершлюз", "Шлюз", "Ретранслятор" };
                }
                else if ((dev.IndexOf("Пульт диспетчерский") > -1 && _view.Dev != TypeDev.pd_e) || _view.Edit[0] == "Мастер" || _view.Edit[0] == "Радио мастер")
                {
                    _view.Edit = new string[] { "Ведомый", "Проводной мастершлюз", "Радио мастершлюз" };
                }
                else if (dev.IndexOf("БРВ") > -1 || dev.IndexOf("БУР") > -1 )
                {
                    _view.Edit = new string[] { "Ведомый" };
                }
                else if (listDev[_view.Index].Master.IndexOf("Ретранслятор") > -1 && dev == "Блок связи")
                {
                    _view.Edit = new string[] { "Проводной мастершлюз", "Радио мастершлюз", "Шлюз", "Ретранслятор" }; 
                }
                else if (dev.IndexOf("БСУ") > -1) _view.Edit = new string[] { "" };
            }


            else if (listDev != null && listDev.Count == 0)
            {
                // With an empty list, only master modes are offered: both master modes for
                // signalling devices, the dispatch panel and "БСУ-Е", only "Мастер" for "БСУ-КЕ",
                // and none for link blocks, BRV, BUR or other names.
                if (dev.IndexOf("Сигнализатор") > -1)
                {
                    _view.Edit = new string[] { "Мастер", "Радио мастер" }; //если при отсутствии компонентов в системе сигнализатор выбирается как мастер 
                }
                else if (dev.IndexOf("Блок связи") > -1)
                {
                    _view.Edit = new string[] { "" };
                }
                else if (dev.IndexOf("Пульт диспетчерский") > -1)
                {
                    _view.Edit = new string[] { "Мастер", "Радио мастер" };
                }
                else if (dev.IndexOf("БРВ") > -1 || dev.IndexOf("БУР") > -1)
                {
                    _view.Edit = new string[] { "" };
                }
                else if (dev.IndexOf("БСУ-КЕ") > -1)
                {
                    _view.Edit = new string[] { "Мастер" };
                }
                else if (dev.IndexOf("БСУ-Е") > -1)
                {
                    _view.Edit = new string[] { "Мастер", "Радио мастер" };
                }

                else _view.Edit = new string[] { "" };
            }


        }
        /// <summary>
        /// удаление устройства
        /// </summary>
        private void _view_DelClick(object sender, EventArgs e) 
        {

            try
                {
                    // Selection 0, or a selection equal to the count, is handled by DelV2, and any
                    // other selection by DelV1. An exception raised on the way is reported in a
                    // message box instead of propagating, and counters already changed before it
                    // stay changed.
                    if (_view.Index == 0 || listDev.Count ==  _view.Index)
                        DelV2();
                    else DelV1();

                }
                catch (Exception ex)
                {
                    MessageService.ShowError(ex.Message);
                }


        }
        /// <summary>
        /// проверка наличия устройства в системе
        /// </summary>
        private bool FindD(Guid id, string text)
        {
            // Convenience overload that discards the found position.
            int index = 0;
            return FindD(id, text, ref index);
        }
        
        private bool FindD(Guid id, string text, ref int index)
        {
            // Looks only at the first device with the given IdDevice. When that device's Master
            // equals text exactly, it returns true and stores the position in index; otherwise it
            // stops with false and leaves index unchanged.
            int i = -1;
            bool flag = false;
            foreach (IAddDeviceConfig d in listDev)
            {
                i++;
                if (d.IdDevice == id)
                {
                    if (d.Master == text)
                    {
                        flag = true;
                        index = i;
                    }
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// изменение адресов в системе (удаление устройства не по порядку)
        /// </summary>
        private void DelV1()
        {
            // Shifts down one address every device after the removed one that is owned by the
            // master, is a "Шлюз" or a gateway, or is owned by a repeater. For example, removing
            // the device at Adr 4 turns the following Adr 5 into 4.
            for (int i = _view.Index + 1; i < listDev.Count; i++)
            {
                if  ( (listDev[0].IdDevice == listDev[i].IdMaster || listDev[i].Master == "Шлюз" || listDev[i].Master == "Проводной мастершлюз" || 
                    listDev[i].Master == "Радио мастершлюз") ||FindD(listDev[i].IdMaster, "Ретранслятор"))
                {
                    listDev[i].Adr -= 1;   
                }
            }

            // Finds the removed device's owner (the scan stops before the last element) and undoes
            // the counters that DetectedMaster raised when the device was added.
            for (int i = 0; i < listDev.Count - 1; i++)
            {
                if (listDev[_view.Index].IdMaster == listDev[i].IdDevice)
                {
                    indexMaster = i;
                    if (indexMaster != 0 && indexMaster != _view.Index)
                    {

                        // When the owner is a leader, the gateway just before it loses one AdrLo
                        // and one Slave, the leader loses one Slave, and indexMaster returns to
                        // the master.
                        if (listDev[indexMaster].Master.IndexOf("Ведущий") > -1)
                        {
                            listDev[indexMaster - 1].AdrLo -= 1;
                            listDev[indexMaster - 1].Slave -= 1;
                            listDev[indexMaster].Slave -= 1;
                            indexMaster = 0;

                        }
                        else if (listDev[indexMaster].Master.IndexOf("Шлюз") > -1)
                        {
                            // When the owner is a "Шлюз" device, its Slave and AdrLo drop by one,
                            // and a leader right after it also loses one Slave.
                            listDev[indexMaster].Slave -= 1;
                            listDev[indexMaster].AdrLo -= 1;
                            if (listDev[indexMaster + 1].Master == "Ведущий")
                                listDev[indexMaster + 1].Slave -= 1;
                        }
                        else if (listDev[indexMaster].Master.IndexOf("Проводной мастершлюз") > -1)
                        {
                            listDev[indexMaster].Slave -= 1;
                        }
                        else if (listDev[indexMaster].Master.IndexOf("Радио мастершлюз") > -1)
                        {
                            listDev[indexMaster].Slave -= 1;
                            indexMaster = 0;
                        }

                    }
                    else if (indexMaster == 0 && listDev[_view.Index].IndexBranch != 0)
                    {
                        // When the owner is the master and the removed device lies in a branch
                        // other than 0, and it is the first device of its branch, indexMaster
                        // moves to the nearest earlier device whose mode contains "Мастер" or
                        // "Ведущий", searching down to index 1.
                        int indexbranch = listDev[_view.Index].IndexBranch;
                        if (indexbranch != listDev[_view.Index - 1].IndexBranch)
                        {
                            for (int j = _view.Index - 1; j > 0; j--)
                            {
                                string mas = listDev[j].Master;
                                if (mas.IndexOf("Мастер") > -1 || mas.IndexOf("Ведущий") > -1)
                                {
                                    indexMaster = j;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }

            if (listDev.Count != 0)
            {
                // The master's Slave total drops by 8 for brv or bur and by 1 otherwise, mirroring
                // what AddDev added; repeaters never raised it, so they are skipped.
                if (listDev.Count > 1 && listDev[_view.Index].Master != "Ретранслятор")
                {
                    if (listDev[_view.Index].Type == TypeDev.brv || listDev[_view.Index].Type == TypeDev.bur) listDev[0].Slave -= 8;
                    else listDev[0].Slave -= 1;
                }

                // _view.Dev is reset to the master's type, and no mode is offered until the next
                // selection.
                if (listDev.Count > 0)
                    _view.Dev = listDev[0].Type;

                _view.Edit = new string[] { "" };

                // Removal comes last because every step above reads listDev[_view.Index].
                listDev.RemoveAt(_view.Index);
            }
        }  
        /// <summary>
        /// изменение адресов в системе (удаление последнего устройства)
        /// </summary>
        private void DelV2()
        {
                // When indexMaster points elsewhere, removing a leader sends indexMaster back to
                // the master. Removing a "Проводной мастершлюз" lowers the AdrLo and Slave of the
                // device before indexMaster and the Slave of indexMaster itself.
                if (indexMaster != 0 && indexMaster != _view.Index)
                {
                    if (listDev[_view.Index].Master.IndexOf("Ведущий") > -1)
                        indexMaster = 0;
                    else if (listDev[_view.Index].Master.IndexOf("Проводной мастершлюз") > -1)
                    {
                        listDev[indexMaster - 1].AdrLo -= 1;
                        listDev[indexMaster - 1].Slave -= 1;
                        listDev[indexMaster].Slave -= 1;
                    }
                }

                else if (indexMaster == 0 && listDev[_view.Index].IndexBranch != 0)
                {
                    // Repeats DelV1's branch-start search when indexMaster is the master.
                    int indexbranch = listDev[_view.Index].IndexBranch;
                    if (indexbranch != listDev[_view.Index - 1].IndexBranch)
                    {
                        for (int j = _view.Index - 1; j > 0; j--)
                        {
                            string mas = listDev[j].Master;
                            if (mas.IndexOf("Мастер") > -1 || mas.IndexOf("Ведущий") > -1)
                            {
                                indexMaster = j;
                                break;
                            }
                        }
                    }
                }

                if (listDev.Count != 0)
                {

                // Here the master's Slave drops by one for any non-repeater, whatever its type.
                if (listDev.Count > 1 && listDev[_view.Index].Master != "Ретранслятор") listDev[0].Slave -= 1;


                    if (listDev.Count > 0)
                        _view.Dev = listDev[0].Type;

                    _view.Edit = new string[] { "" };

                    listDev.RemoveAt(_view.Index);
                    // The selection moves to the previous device; at 0, the label goes back to the
                    // master address prompt.
                    if (_view.Index > 0) _view.Index--;
                    else _view.TextM = "Адрес ведущего:";
                
            }




        }
        /// <summary>
        /// добавление устройства
        /// </summary>
        private void _view_AddClick(object sender, EventArgs e) 
        {
            string error = "";
            if (ControlDev(ref error))
            {
                // x is the number of devices added by this click: 1, or AdrMaster when adding
                // slaves of type co or ch, with AdrMaster then serving as a count. If that count
                // plus the existing devices exceeds 250, a message is shown and a single device is
                // still added; for example, 248 devices with AdrMaster 5 gives x = 1.
                int x = 1;
              
              
                    if (_view.Edit[0] == "Ведомый" && (_view.Dev == TypeDev.co || _view.Dev == TypeDev.ch))
                    {
                    if((listDev.Count + _view.AdrMaster) > 250)
                    {
                        MessageService.ShowMessage("Превышено допустимое кол-во устройств при добавлении");
                    }
                    else x = _view.AdrMaster;
                    }

                    // After each device, the selection moves to the last list element and only
                    // that element is highlighted, so each further copy is attached after the
                    // previous one.
                    for (int i = 0; i < x; i++)
                    {
                        AddDev();
                        _view.Index = (listDev.Count - 1);
                        foreach (IAddDeviceConfig d in listDev) d.FocusColor = false;
                        listDev[_view.Index].FocusColor = true;
                    }

                 
            }

            else
            {
                MessageService.ShowMessage(error);
            }
        }
        /// <summary>
        /// добавить новое устройство
        /// </summary>
        private void AddDev()
        {
            // Builds the new device from the first offered mode and the chosen type. The address
            // set in each case comes before DetectedMaster, which may overwrite it along with the
            // owner, branch, radio flag and radio parameters.
            AddDeviceConfig d = new AddDeviceConfig();
            d.Master = _view.Edit[0];
            d.Type = _view.Dev;
            _view.TextM = "Добавить ведомых:";
            switch (_view.Edit[0])
            {
                // Master modes take their address from AdrMaster and count themselves in Slave
                // when their type is ch, co, pd_e or bsu_e, as ValidatClick expects.
                case "Мастер":                 
                case "Радио мастер":
                    d.Adr =  _view.AdrMaster;                 
                    switch (_view.Dev)
                    {
                        case TypeDev.ch:
                        case TypeDev.co:
                        case TypeDev.pd_e:
                        case TypeDev.bsu_e:
                            d.Slave += 1;
                            break;
                    }  
                    if(_view.Edit[0].Equals("Радио мастер")) d.Radio = true;
                    break;

                // A leader is address 1 of its own sub-branch, counts itself in Slave, and takes
                // one address on the master line.
                case "Ведущий":
                    d.Adr = 1;
                    d.Slave = 1;
                    d.AdrBsu = listDev[0].Adr;
                    listDev[0].Slave += 1;
                    DetectedMaster(ref d);
                    break;

                case "Ведомый":
                    // A slave provisionally gets the next free master-line address, for example 4
                    // when the master's Slave is 3. co, ch and pd_e use one address, and brv and
                    // bur use eight.
                    d.Adr = (byte)(listDev[0].Slave + 1);
                    DetectedMaster(ref d);
                    d.AdrBsu = listDev[0].Adr;
                    if (_view.Dev == TypeDev.co || _view.Dev == TypeDev.ch || _view.Dev == TypeDev.pd_e)
                        listDev[0].Slave += 1;
                    else if(_view.Dev == TypeDev.brv || _view.Dev == TypeDev.bur)
                        listDev[0].Slave += 8;
                    break;

                case "Проводной мастершлюз":
                    // A wired gateway is flagged radio before DetectedMaster runs.
                    d.Radio = true;
                         d.Adr = (byte)(listDev[0].Slave + 1);
                    
                 
                    
                    DetectedMaster(ref d);
                    d.AdrBsu = listDev[0].Adr;
                    listDev[0].Slave += 1;
                    break;

                case "Радио мастершлюз":
                     d.Adr = (byte)(listDev[0].Slave + 1);
                    DetectedMaster(ref d);
                    d.AdrBsu = listDev[0].Adr;
                    listDev[0].Slave += 1;
                    
                    break;

                case "Шлюз":
                    DetectedMaster(ref d);
                    d.AdrLo = (byte)1;
                    d.Adr = (byte)(listDev[0].Slave + 1);
                    d.AdrBsu = listDev[0].Adr;
                    listDev[0].Slave += 1;
                    break;

                case "Ретранслятор":
                    // A repeater reuses the current master-line count as its address and does not
                    // raise it, in line with ValidatClick and the delete methods skipping
                    // repeaters.
                    d.Adr = listDev[0].Slave;
                    DetectedMaster(ref d);
                    d.AdrBsu = listDev[0].Adr;
                    break;
            }

            // SetLocation runs after DetectedMaster and may call AddDevLoc, which sets refresh.
            SetLocation(ref d);
            _view.AddSystemD = d;
            if (!refresh)
            {
                listDev.Add(d);
            }
            else if(refresh)
            {
                // The new device goes right after the selected index (for example, selection 2 in
                // a list of 5 makes it the fourth element), and the whole diagram is rebuilt so
                // that later lines are redrawn. temp receives the new device only when the loop
                // reaches the selected index.
                refresh = false;
                List<IAddDeviceConfig> temp = new List<IAddDeviceConfig>();
                for (int i = 0; i < listDev.Count; i++)
                {
                    temp.Add(listDev[i]);
                    if (i == _view.Index)
                        temp.Add(d);
                }
                RefreshSystem(temp);
            }

            // Recomputes the offered modes for the next addition.
            _view_EditClick(null, null);           
        }
        /// <summary>
        /// определение коорденат устройств при постороении диаграммы
        /// </summary>
        private void SetLocation(ref AddDeviceConfig d)
        {

            // Positions follow a grid of 250 across and 200 down; a master goes to the point given
            // by the form.
            if (_view.Edit[0].Equals("Мастер") || _view.Edit[0].Equals("Радио мастер")) //если тип добавоения является мастером
            {
                d.Location = new Point(_view.X, _view.Y);
            }
            else
            {

                // The master's first slave goes on the master's row. Later slaves start a new row
                // below the last device, one step right of the master, and are marked ChnRMaster
                // under a radio master.
                if(_view.Index == 0 && (listDev[_view.Index].Master == "Мастер" || listDev[_view.Index].Master == "Радио мастер") && _view.Edit[0] == "Ведомый")//если добавляется устройство после мастера и устройсво является ведомым
                {
                    if(listDev.Count == 1)
                    {
                        d.LocationSet(listDev[0].LocationGetX + 250, listDev[0].LocationGetY);
                    }
                    else
                    {
                        d.Location = new Point(listDev[0].LocationGetX + 250, (listDev[listDev.Count - 1].LocationGetY + 200));

                        if (listDev[_view.Index].Master == "Радио мастер") d.ChnRMaster = true;
                    }

                }
                else if (_view.Index == 0 && (listDev[_view.Index].Master == "Мастер" || listDev[_view.Index].Master == "Радио мастер") && _view.Edit[0] != "Ведомый")//если добавляется устройство после мастера и устройсво !=
                {
                    // Non-slave modes attached to the master are placed the same way, without the
                    // ChnRMaster mark.
                    if (listDev.Count == 1)
                    {
                        d.Location = new Point(listDev[0].LocationGetX + 250, listDev[0].LocationGetY);

                    }
                    else
                    {
                        d.Location = new Point(listDev[0].LocationGetX + 250, (listDev[listDev.Count - 1].LocationGetY + 200));

                    }

                }

                else if (_view.Index != 0 && (listDev[0].Master == "Мастер" || listDev[0].Master == "Радио мастер") && _view.Edit[0] == "Ведомый" ||(_view.Edit[0] == "Ведущий"))//если не является первеым в системе, отправторм системы является мастер  и тип отпрвялемого устройства ведомый
                {
                // Because && binds tighter than ||, this branch is taken for any "Ведущий"
                // addition as well as for slaves behind a master. When the selected device is
                // last, the new one goes to its right on the last device's row.
                if (_view.Index == (listDev.Count - 1)) // если устройство имеет последний индекс в системе (относительно элемента списка)
                {
                    d.Location = new Point(listDev[_view.Index].LocationGetX + 250, listDev[listDev.Count - 1].LocationGetY);
                }
               
                else if (_view.Index != (listDev.Count - 1) )// если устройство не имеет последний индекс в системе (относительно элемента списка)
                    {
                    // In the middle of the list, AddDevLoc inserts the new device directly right
                    // of the selection when the selected device is not a repeater and the next
                    // device either has a different owner or is off both the selected row and X +
                    // 200. Otherwise the new device starts a new row below the last device.
                    if (((listDev[_view.Index].IdMaster != listDev[(_view.Index + 1)].IdMaster) || (listDev[_view.Index].LocationGetX + 200 != listDev[(_view.Index + 1)].LocationGetX && listDev[_view.Index].LocationGetY != listDev[(_view.Index + 1)].LocationGetY)) && listDev[_view.Index].Master != "Ретранслятор")
                        
                            AddDevLoc(ref d); //доюавление устройства по координатам в зависимотсти от позиции
                        
                        else
                        {
                            d.Location = new Point(listDev[_view.Index].LocationGetX + 250, listDev[listDev.Count - 1].LocationGetY + 200);

                        }
                    }

                }

            else if (_view.Index != 0 && ((listDev[0].Master == "Мастер" || listDev[0].Master == "Радио мастер") && _view.Edit[0] != "Ведомый"))//если не первое в системе, мастер и тип отправляемого устройсва отличается от ведомого
            {

                // For other non-slave modes, a radio repeater in the middle of the list gets a new
                // row below; otherwise the device goes right of the selected one, on the last
                // device's row.
                if (_view.Index < (listDev.Count - 1) && listDev[_view.Index].Radio && listDev[_view.Index].Master == "Ретранслятор")
                    d.Location = new Point(listDev[_view.Index].LocationGetX + 250, listDev[listDev.Count - 1].LocationGetY + 200);
                else d.Location = new Point(listDev[_view.Index].LocationGetX + 250, listDev[listDev.Count - 1].LocationGetY); // всегда идет вторым елементом с разной координатой Y

            }

        }
        }
        /// <summary>
        /// определение координат устройств в системе исходя из позиции в системе
        /// </summary>
        private void AddDevLoc(ref AddDeviceConfig d)
        {
            // An in-place insertion takes the address after the selected device, except for a
            // leader or a slave directly behind a leader, whose addresses DetectedMaster set.
            // Every later device moves up one address; for example, with the selection at Adr 3,
            // the new device gets 4 and the old 4 becomes 5.
            if(d.Master != "Ведущий" && !(d.Master == "Ведомый" && listDev[_view.Index].Master == "Ведущий"))
                d.Adr = (byte)(listDev[_view.Index].Adr + 1);
            d.Location = new Point(listDev[_view.Index].LocationGetX + 250, listDev[_view.Index].LocationGetY);





           
            for (int i = _view.Index + 1; i < listDev.Count; i++)
            {       
                listDev[i].Adr++;
            }
            // Tells AddDev to rebuild the list with the insertion instead of appending.
            refresh = true;
        }
        /// <summary>
        /// определение индекса мастера проводной или беспроводной линии и присвоение индекса ведущим устройствам и шлюзам
        /// </summary>
        private void DetectedMaster(ref AddDeviceConfig d)
        {

            // Deletions can leave indexMaster past the end, in which case it falls back to the
            // master.
            if (indexMaster > listDev.Count - 1 && indexMaster !=0) indexMaster = 0;

            // flagRadio marks a gateway, slave or wired gateway hung from a selected radio
            // repeater, which opens a new radio branch.
            bool flagRadio = (listDev[_view.Index].Radio && listDev[_view.Index].Master == "Ретранслятор") && (_view.Edit[0] == "Шлюз" || _view.Edit[0] == "Ведомый" || _view.Edit[0] == "Проводной мастершлюз") ;
            

            // The owner is the selected device itself when it is such a repeater or a gateway;
            // otherwise the new device shares the selected device's owner.
            if (flagRadio) d.IdMaster = listDev[_view.Index].IdDevice;
            else if (listDev[_view.Index].Master == "Шлюз" || listDev[_view.Index].Master.IndexOf("мастершлюз") > -1) d.IdMaster = listDev[_view.Index].IdDevice;
            else d.IdMaster = listDev[_view.Index].IdMaster;

            if (_view.Index == 0)
            {
                // отправка устройства после мастера
                indexMaster = 0;
                // Anything attached to the master is owned by it, and the master's counters are
                // the ones updated.
                d.IdMaster = listDev[indexMaster].IdDevice;
            }
            else if (_view.Index != 0 && _view.Index < listDev.Count - 1 )
            {
                // отправка устройства и сзади него есть еще (не послденее
                int s = 0;
              
                // In the middle of the list, when the owner is a "Шлюз" device, counters go to
                // that gateway, or to the leader just after it.
                if (FindD(d.IdMaster, "Шлюз", ref s))            
                {
                    if (listDev[s + 1].Master == "Ведущий") indexMaster = s + 1;
                    else indexMaster = s;
                }

            }

            else if(( flagRadio ) && (d.Master == "Шлюз" || d.Master == "Проводной мастершлюз"))
            {
                indexMaster = listDev.Count;
                if (indexMaster < listDev.Count)
                    d.IdMaster = listDev[indexMaster].IdDevice;
            }
            else if (flagRadio && _view.Index < listDev.Count - 1)
                indexMaster = listDev.Count - 1;

            

            // With a sub-owner selected and no radio branch, the address behind a wired gateway
            // follows the last device's. In the owner's branch, the owner's Slave grows by one. A
            // leader also raises the gateway before it, keeping its AdrLo and Slave equal, and a
            // gateway followed by a leader raises its own AdrLo and copies it into the leader's
            // Slave.
            if (indexMaster != 0 && !flagRadio)
            {
                if (listDev[indexMaster].Master == "Проводной мастершлюз")
                {
                    d.Adr = (byte)(listDev[listDev.Count - 1].Adr + 1);
                }
                else if (listDev[indexMaster].IndexBranch == listDev[_view.Index].IndexBranch)
                {
                    listDev[indexMaster].Slave += 1;
                    if (listDev[indexMaster].Master == "Ведущий")
                    {
                        listDev[indexMaster - 1].AdrLo += 1;
                        listDev[indexMaster - 1].Slave = listDev[indexMaster - 1].AdrLo;
                    }
                    else if (listDev[indexMaster].Master == "Шлюз" && listDev.Count > indexMaster + 1 && listDev[indexMaster + 1].Master == "Ведущий" && d.Master == "Ведомый")
                    {
                        listDev[indexMaster].AdrLo += 1;
                        listDev[indexMaster + 1].Slave = listDev[indexMaster].AdrLo;

                    }
                    // The address is the owner's new count minus one, so the first member after a
                    // leader (Slave going from 1 to 2) gets Adr 1, matching ValidatClick's i −
                    // index rule.
                    d.Adr = listDev[indexMaster].Slave;
                    if(d.Adr > 1)d.Adr--;
               
                }
            }

            if (_view.Index == listDev.Count - 1 && d.Master.IndexOf("Ведущий") > -1)
            {
                // When a leader is appended after the last device, indexMaster becomes the
                // position the leader is about to take, and the selected last device's Slave is
                // set to 1.
                indexMaster = listDev.Count;
                listDev[indexMaster-1].Slave = 1;
            }
            else if (_view.Index < listDev.Count - 2 && (listDev[_view.Index].LocationGetX + 200) != listDev[_view.Index + 1].LocationGetX && listDev[_view.Index].Master == "Шлюз" && d.Master == "Ведущий")//в случае если ведущий отпрвляется после шлюза при условии что устройство не последнее в системе как бы затерло шлюзом (чтоб не нарушать структуру системы)
            {
                // A leader inserted after a "Шлюз" that is neither near the end nor followed by an
                // adjacent device restarts the sub-branch. The gateway's AdrLo and Slave and the
                // leader's Slave and Adr all become 1, and the gateway becomes indexMaster.
                d.IdMaster = listDev[_view.Index].IdDevice;
                listDev[_view.Index].AdrLo = 1;
                listDev[_view.Index].Slave = 1;
                d.Slave = 1;
                d.Adr = 1;
                indexMaster = _view.Index;

            }

            // The first device on the master stays in branch 0 so that it continues the master's
            // line. Later devices on the master open a branch one above the last device's, devices
            // behind a non-zero branch inherit it, and a radio branch from a repeater in the
            // middle also opens a new one. In any other case, IndexBranch keeps the value the new
            // object was created with.
            if (_view.Index == 0 && listDev.Count == 1)
            {
                d.IndexBranch = 0;//для того чтоб не нарушалась линия
            }
            else if (_view.Index == 0 && listDev.Count > 1)
            {
                d.IndexBranch = (byte)(listDev[listDev.Count - 1].IndexBranch + 1);
            }
            else if (listDev[_view.Index].IndexBranch != 0)
            {
                d.IndexBranch = listDev[_view.Index].IndexBranch;
            }
            else if (flagRadio && _view.Index < listDev.Count - 1)
            {
                d.IndexBranch = (byte)(listDev[listDev.Count - 1].IndexBranch + 1);
            }


            // Radio is inherited from a radio gateway or a radio device, but not from a wired
            // gateway.
            if (listDev[_view.Index].Master != "Проводной мастершлюз" && (listDev[_view.Index].Master == "Радио мастершлюз" || listDev[_view.Index].Radio))
            {
                d.Radio = true;
            }

            if (_view.Index != 0 && d.Master != "Ретранслятор")
            {
                // Every "мастершлюз" device from the selection back to index 1 in the new device's
                // branch counts one more slave.
                byte indexBranch = (flagRadio && _view.Index < (listDev.Count - 1)) ? (byte)(listDev[listDev.Count - 1].IndexBranch + 1) : listDev[_view.Index].IndexBranch;
                for (int i = (_view.Index); i > 0; i--)
                {
                    if (listDev[i].Master.IndexOf("мастершлюз") > -1 && listDev[i].IndexBranch == indexBranch)
                    {
                        listDev[i].Slave += 1;
                    }
                }
            }


            if (d.Radio && _view.Index == 0)
            {
                 // A radio device next to the master copies the master's PowerR and NumR.
                 d.PowerR = listDev[0].PowerR;
                d.NumR = listDev[0].NumR;
               
            }
            else if (_view.Index == 0 && d.Master == "Радио мастершлюз" && !d.Radio)
            {
                // A non-radio "Радио мастершлюз" on the master takes the radio number after the
                // last radio device, for example 3 after 2. If no radio device is found down to
                // index 1, it starts at PowerR 3 and NumR 0; with only the master in the list, the
                // loop does not run.
                for (int i = (listDev.Count - 1); i > 0; i--)
                {
                    if (listDev[i].Radio)
                    {
                        d.PowerR = listDev[i].PowerR;
                        d.NumR = (byte)(listDev[i].NumR + 1);
                        break;
                        
                    }
                    else if(i == 1)
                    {
                        d.PowerR = 3;
                        d.NumR = 0;
                    }
                }
            }
            else if(_view.Index != 0 && d.Master == "Радио мастершлюз")
            {
                // Same search, but starting from the selected device.
                for (int i = (_view.Index); i > 0; i--)
                {
                    if (listDev[i].Radio)
                    {
                        d.PowerR = listDev[i].PowerR;
                        d.NumR = (byte)(listDev[i].NumR + 1);
                        break;
                    }
                    else if (i == 1)
                    {
                        d.PowerR = 3;
                        d.NumR = 0;
                    }
                }
            }
            else if(d.Radio && _view.Index != 0 && d.Master != "Радио мастершлюз")
            {
                // Other radio devices share the selected device's radio settings.
                d.PowerR = listDev[_view.Index].PowerR;
                d.NumR = listDev[_view.Index].NumR;
            }
            
        }
        /// <summary>
        /// контроль параметров отправляемого устройства
        /// </summary>
        private bool ControlDev(ref string error)
        {
            // Three independent checks are combined with the non-short-circuit &, and each appends
            // its reason to error, so the user sees every failed rule at once.
            bool flag = true;
            bool Mode = false, Number = true, Position = true;
            
            // Mode: the selected type must agree with the device name, for example co with a name
            // containing "Сигнализатор CO".
            if (_view.Dev == TypeDev.co && _view.NameEdit.Contains("Сигнализатор CO")) Mode = true;
            else if (_view.Dev == TypeDev.ch && _view.NameEdit.Contains("Сигнализатор CH")) Mode = true;
            else if (_view.Dev == TypeDev.pd_e && _view.NameEdit.Contains("Пульт диспетчерский")) Mode = true;
            else if ((_view.Dev == TypeDev.bsHl || _view.Dev == TypeDev.bsLl) && _view.NameEdit.Contains("Блок связи")) Mode = true;
            else if (_view.Dev == TypeDev.bsu_e && _view.NameEdit.Contains("БСУ-Е") ) Mode = true;
            else if (_view.Dev == TypeDev.bsu_ke && _view.NameEdit.Contains("БСУ-КЕ")) Mode = true;
            else if (_view.Dev == TypeDev.brv && _view.NameEdit.Contains("БРВ")) Mode = true;
            else if (_view.Dev == TypeDev.bur && _view.NameEdit.Contains("БУР")) Mode = true;

            if (Mode == false)
                error += "Добавление не возможно, режим для текущего устройства не выбран или не доступен\r\n";


            // Number: at most 250 devices are allowed, and an empty list only accepts a master
            // mode, which is refused for link blocks, bur or brv.
            if (listDev.Count == 250)
            {
                Number = false;
                error += "Добавление не возможно, количество устройств в системе максимально допустимое\r\n";
            }
            else if (listDev.Count == 0 && _view.Edit[0] != "Мастер" && _view.Edit[0] != "Радио мастер")
            {
                Number = false;
                error += "Не корректный режим устройства\r\n";
            }
            else if (listDev.Count == 0 && (_view.Edit[0] == "Мастер" || _view.Edit[0] != "Радио мастер"))
            {
                if (_view.Dev == TypeDev.bsLl || _view.Dev == TypeDev.bsHl || _view.Dev == TypeDev.bur || _view.Dev == TypeDev.brv )
                {
                    Number = false;
                    error += "Не допустимое устройство\r\n";
                }
            }


            else if (_view.Edit[0] == "Ведомый")
            {
                // A slave cannot be a BSU and cannot follow a selected brv or bur, and a brv or
                // bur may only be attached to a bsu_ke master at index 0.
                if (_view.Dev == TypeDev.bsu_ke || _view.Dev == TypeDev.bsu_e)
                {
                    Number = false;
                    error += "Не допустимое устройство\r\n";
                }
                else if (_view.Index != 0 && (listDev[_view.Index].Type == TypeDev.brv || listDev[_view.Index].Type == TypeDev.bur))
                {
                    Number = false;
                    error += "Не допустимое устройство\r\n";
                }
                else if (_view.Dev == TypeDev.brv || _view.Dev == TypeDev.bur)
                {
                    if (_view.Index != 0)
                    {                       
                            Number = false;
                            error += "Не допустимое устройство (допускается добавление только к БСУ-КЕ)\r\n";                       
                    }
                    else if (_view.Index == 0 && listDev[0].Type != TypeDev.bsu_ke)
                    {
                        Number = false;
                        error += "Не допустимое устройство (допускается добавление только к БСУ-КЕ)\r\n";
                    }
                }
            }
            else if (_view.Edit[0] == "Ретранслятор" && _view.Dev != TypeDev.bsHl)
            {
                // Repeater and "Шлюз" modes require a bsHl link block, gateways exclude bsu_e,
                // bsu_ke, brv and bur, and an empty mode is refused.
                Number = false;
                error += "Не допустимое устройство\r\n";
            }
            else if (_view.Edit[0] == "Шлюз" && _view.Dev != TypeDev.bsHl)
            {
                Number = false;
                error += "Не допустимое устройство\r\n";
            }
            else if (_view.Edit[0] == "Радио мастершлюз" && (_view.Dev == TypeDev.bsu_e || _view.Dev == TypeDev.bsu_ke ||  _view.Dev == TypeDev.brv || _view.Dev == TypeDev.bur))
            {
                Number = false;
                error += "Не допустимое устройство\r\n";
            }
            else if (_view.Edit[0] == "Проводной мастершлюз" && (_view.Dev == TypeDev.bsu_e || _view.Dev == TypeDev.bsu_ke || _view.Dev == TypeDev.brv || _view.Dev == TypeDev.bur))
            {
                Number = false;
                error += "Не допустимое устройство\r\n";
            }
            else if (_view.Edit[0] == "")
            {
                Number = false;
                error += "Не допустимое устройство\r\n";
            }
            // Position, for a selection strictly inside the list other than the radio-repeater
            // case: the last device's owner must be found in its branch when scanning back to
            // index 1, or be the master at 0. The insertion is also refused when the selected and
            // next devices share an owner and sit side by side (X + 200, same Y), or when the next
            // device is owned by the selected one.
            if (_view.Index != 0 && _view.Index != listDev.Count - 1 && (!(listDev[_view.Index].Radio && listDev[_view.Index].Master == "Ретранслятор") || (_view.Edit[0] != "Шлюз" && _view.Edit[0] != "Ведомый" && _view.Edit[0] != "Проводной мастершлюз")))
            {
                int index = 0;
                for (int i = listDev.Count - 1; i > 0; i--)
                {
                    if(listDev[i].IndexBranch == listDev[listDev.Count - 1].IndexBranch && listDev[i].IdDevice == listDev[listDev.Count - 1].IdMaster)
                    {
                        index = i;
                        break;
                    }
                }

                if(listDev[index].IdDevice != listDev[listDev.Count-1].IdMaster)
                {
                    Position = false;
                    error += "Не допустимое действие\r\n";
                }                
                else if((listDev.Count > 2 && (_view.Index < listDev.Count - 1) 
                    && (listDev[_view.Index].IdMaster == listDev[_view.Index + 1].IdMaster)
                    && ((listDev[_view.Index].LocationGetX + 200) == listDev[_view.Index + 1].LocationGetX && listDev[_view.Index].LocationGetY == listDev[_view.Index + 1].LocationGetY))
                    || listDev[_view.Index].IdDevice == listDev[_view.Index + 1].IdMaster)
                {
                    Position = false;
                    error += "Не допустимое действие\r\n";
                }


            }

            else if (listDev != null)
            {
                // A wired gateway needs a selected device that is either radio but not a wired
                // gateway, or a radio gateway. A radio gateway cannot hang from a radio device or
                // another radio gateway.
                if (_view.Edit[0] == "Проводной мастершлюз" && (!listDev[_view.Index].Radio || listDev[_view.Index].Master == "Проводной мастершлюз") && listDev[_view.Index].Master != "Радио мастершлюз")
                {
                    Position = false;
                    error += "Не допустимое действие\r\n";
                }
                else if (_view.Edit[0] == "Радио мастершлюз" && listDev[_view.Index].Master != "Проводной мастершлюз" && (listDev[_view.Index].Master == "Радио мастершлюз" || listDev[_view.Index].Radio))
                {
                    Position = false;
                    error += "Не допустимое действие\r\n";
                }
                else if (listDev.Count > 1 && listDev[_view.Index].Master == "Ретранслятор" && listDev[listDev.Count - 1].Master != "Ретранслятор" && listDev[0].IdDevice == listDev[listDev.Count - 1].IdMaster)
                {
                    // Adding behind a repeater is refused when the last device is not a repeater
                    // and is owned by the master.
                    Position = false;
                    error += "Не допустимое действие\r\n";
                }
            }

            flag = Mode & Number & Position;
            return flag;

        }
        /// <summary>
        /// очистка системы перед созданием новой системы
        /// </summary>
        private void _view_ClearClick(object sender, EventArgs e)
        {
            MessageNewProj mes = new MessageNewProj();
            DialogResult result = mes.ShowDialog();
            // The reset happens only after the user confirms in MessageNewProj; unlike opening a
            // file, it also resets indexMaster and the label.
            if (result == DialogResult.OK)
            {
                indexMaster = 0;
                _view.Index = 0;
                _view.AddSystemD = null;
                listDev.Clear();
                _view.Edit = new string[] { "Мастер" };
                _view.AdrMaster = 1;
                _view.TextM = "Адрес ведущего:";
            }
        }
        /// <summary>
        /// старт работы системы связи с системой выявления и настройки
        /// </summary>
        private void _view_StartClick(object sender, EventArgs e)
        {
            // Configuration needs a serial port chosen in App.SPort and at least one device.
            if (App.SPort == null)
            {
                MessageService.ShowExclamation("Com порт не выбран"); return;

            }
            if (listDev == null || listDev.Count < 1)
            {
                MessageService.ShowExclamation("Система не содержит устройств");
                return;
            }
            // The controls stay disabled until CancelClick re-enables them; no other method in
            // this class does so.
            _view.EnabledControl = false;
            // A new InitializeSystem is built from the form and the current list and then started.
            MySystem = new InitializeSystem(_view, listDev);
            MySystem.StartConf();
           
            
        }
        /// <summary>
        /// переход к следующему элементу
        /// </summary>
        private void _view_NextClick(object sender, EventArgs e) { if (MySystem != null && !MySystem.NextConf()) MessageService.ShowMessage("Устройство последнее в системе"); }
        /// <summary>
        /// переход к предыдущему элементу
        /// </summary>
        private void _view_BeckClick(object sender, EventArgs e) { if (MySystem != null && !MySystem.BeckConf()) MessageService.ShowMessage("Устройство первое в системе"); }
        /// <summary>
        /// прерывание выполненной последовательности (выявления и настройки) 
        /// </summary>
        private void _view_CancelClick(object sender, EventArgs e)
        {
            if (MySystem != null)
            {
                // Sets Cancel on the running InitializeSystem and gives the controls back to the
                // user.
                MySystem.Cancel = true;
                _view.EnabledControl = true;
            }
        }
    }
}
