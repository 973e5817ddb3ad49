/*
 * Keeps sixteen alert flags for a system, packs them into two status bytes for output, and
 * refreshes fifteen of them by combining the alert flags of devices in CommonTools.listRun. The
 * GetStatus methods only read the stored flags, so their bytes reflect the last SetStatus call or
 * direct property sets. GetStatusH and GetStatusL together cover all sixteen flags, one byte each,
 * and GetStatusReadH is a variant of the high byte with two bits swapped.
 */
using System.Collections;

namespace ScadaProj.DataModel
{
    class ClassAlertSystem
    {
        public bool NullAlert { get; set; } = false;
        public bool AlertCrash { get; set; } = false;
        public bool AlertBtTest { get; set; } = false;
        public bool AlertHak { get; set; } = false;
        public bool AlertValveClose { get; set; } = false;
        public bool AlertCH1 { get; set; } = false;
        public bool AlertCH2 { get; set; } = false;
        public bool Alert1 { get; set; } = false;
        public bool AlertFire { get; set; } = false;
        public bool AlertTriger { get; set; } = false;
        public bool Alert2 { get; set; } = false;
        public bool AlertTO { get; set; } = false;
        public bool AlertCO1 { get; set; } = false;
        public bool AlertCO2 { get; set; } = false;
        public bool AlertCrashValve { get; set; } = false;
        public bool AlertNoLinkBsuAndSlave { get; set; } = false;

        /// <summary>
        /// BitArray.CopyTo puts the first array element in bit 0, so NullAlert is the least
        /// significant bit and Alert1 is bit 7. For example, with only AlertCrash and AlertHak set
        /// this returns 0b00001010 = 0x0A.
        /// </summary>
        public byte GetStatusH()
        {
            byte status = 0;
            var ba = new BitArray(new []
            {
                NullAlert,
                AlertCrash,
                AlertBtTest,
                AlertHak,
                AlertValveClose,
                AlertCH1,
                AlertCH2,
                Alert1
            });

            var ret = new byte[1];
            ba.CopyTo(ret, 0);
            status = ret[0];
            return status;
        }

        /// <summary>
        /// Same packing as GetStatusH, except AlertHak and AlertBtTest trade places in bits 2 and
        /// 3. With only AlertHak set this returns 0x04, where GetStatusH returns 0x08.
        /// </summary>
        public byte GetStatusReadH()
        {
            byte status = 0;
            var ba = new BitArray(new []
            {
                NullAlert,
                AlertCrash,
                AlertHak,
                AlertBtTest,
                AlertValveClose,
                AlertCH1,
                AlertCH2,
                Alert1
            });

            var ret = new byte[1];
            ba.CopyTo(ret, 0);
            status = ret[0];
            return status;
        }
        /// <summary>
        /// Low byte, with AlertFire in bit 0 up to AlertNoLinkBsuAndSlave in bit 7. Eight flags
        /// fill exactly one byte, so the one-byte CopyTo target is large enough.
        /// </summary>
        public byte GetStatusL()
        {
            byte status = 0;
            var ba = new BitArray(new []
            {
                AlertFire,
                AlertTriger,
                Alert2,
                AlertTO,
                AlertCO1,
                AlertCO2,
                AlertCrashValve,
                AlertNoLinkBsuAndSlave

            });

            var ret = new byte[1];
            ba.CopyTo(ret, 0);
            status = ret[0];
            return status;
        }
        /// <summary>
        /// Recomputes the flags as a logical OR over the qualifying devices. NullAlert is never
        /// changed here, and a null list leaves every flag as it was.
        /// </summary>
        public void SetStatus()
        {
            if(CommonTools.listRun==null)return;
            // Starting from a fresh instance with every flag false means an alert that no
            // qualifying device still raises is cleared. An empty list clears all fifteen.
            var stat=new ClassAlertSystem();
            for (int i = 0; i < CommonTools.listRun.Count; i++)
            {
                // Scanning stops at the first Bs entry, so devices listed after it do not
                // contribute.
                if (CommonTools.listRun[i].TypeDevice == TypeObjScada.Bs) break;
                // Only these seven device types feed the summary, and entries of any other type
                // are skipped.
                if(!(CommonTools.listRun[i].TypeDevice == TypeObjScada.SzCh||
                    CommonTools.listRun[i].TypeDevice == TypeObjScada.SzCo||
                    CommonTools.listRun[i].TypeDevice == TypeObjScada.LoRaWanCH||
                    CommonTools.listRun[i].TypeDevice == TypeObjScada.LoRaWanCO||
                    CommonTools.listRun[i].TypeDevice == TypeObjScada.GasSzCh||
                    CommonTools.listRun[i].TypeDevice == TypeObjScada.GasSzCo||
                    CommonTools.listRun[i].TypeDevice == TypeObjScada.BsuE))
                    continue;

                if (CommonTools.listRun[i].AlertCH1)
                    stat.AlertCH1 = true;
                if (CommonTools.listRun[i].AlertCH2)
                    stat.AlertCH2 = true;
                if (CommonTools.listRun[i].AlertCO1)
                    stat.AlertCO1 = true;
                if (CommonTools.listRun[i].AlertCO2)
                    stat.AlertCO2 = true;
                if (CommonTools.listRun[i].AlertCrash)
                    stat.AlertCrash = true;
                if (CommonTools.listRun[i].AlertBtTest)
                    stat.AlertBtTest = true;
                if (CommonTools.listRun[i].AlertValveClose)
                    stat.AlertValveClose = true;
                if (CommonTools.listRun[i].AlertFire)
                    stat.AlertFire = true;
                if (CommonTools.listRun[i].AlertTriger)
                    stat.AlertTriger = true;
                // The device flags AlertNoLink and AlertNoLinkBsuAndSlave both raise the single
                // system flag AlertNoLinkBsuAndSlave.
                if (CommonTools.listRun[i].AlertNoLink)
                    stat.AlertNoLinkBsuAndSlave = true;
                if (CommonTools.listRun[i].AlertNoLinkBsuAndSlave)
                    stat.AlertNoLinkBsuAndSlave = true;
                if (CommonTools.listRun[i].AlertTO)
                    stat.AlertTO = true;
                if (CommonTools.listRun[i].Alert1)
                    stat.Alert1 = true;
                if (CommonTools.listRun[i].Alert2)
                    stat.Alert2 = true;
                if (CommonTools.listRun[i].AlertHak)
                    stat.AlertHak = true;
                if (CommonTools.listRun[i].AlertCrashValve)
                    stat.AlertCrashValve = true;
            }
            // Results are written back only after the whole scan, so this instance's flags are
            // updated together from the finished summary.
            AlertCH1 = stat.AlertCH1;
            AlertCH2 = stat.AlertCH2;
            AlertCO1 = stat.AlertCO1;
            AlertCO2 = stat.AlertCO2;
            AlertCrash = stat.AlertCrash;
            AlertBtTest = stat.AlertBtTest;
            AlertValveClose = stat.AlertValveClose;
            AlertFire = stat.AlertFire;
            AlertTriger = stat.AlertTriger;
            AlertNoLinkBsuAndSlave = stat.AlertNoLinkBsuAndSlave;
            AlertTO = stat.AlertTO;
            Alert1 = stat.Alert1;
            Alert2 = stat.Alert2;
            AlertHak = stat.AlertHak;
            AlertCrashValve = stat.AlertCrashValve;
        }
        public string IdDev = "";
    }
}
