using LogParser.Interfaces;
using LogParser.Domain.Mgc;
using System;

namespace LogParser.Domain.MgcPump
{
    /// <summary>
    /// Pump log event. Only Error and the two firmware-change events keep a 4-byte record with
    /// data; all other event types shrink to 2 bytes.
    /// </summary>
    public class MgcPumpDataLogEvent : DataLogEventBase
    {
        public new MgcEvents EventType { get; private set; }
        public new MgcPumpSensorType SensorType { get; private set; }

        /// <summary>
        /// Returns null when the generic header cannot be parsed, so callers must check for null
        /// before use.
        /// </summary>
        public static new IDataLogEvent Parse(byte[] dataBlock, int index)
        {
            MgcPumpDataLogEvent e = new MgcPumpDataLogEvent();
            if (!e.ParseGeneric(dataBlock, index))
                return null;

            e.SensorType = ((MgcPumpSensorType)e.SensorNum);
            e.EventType = ((MgcEvents)e.EventTypeCode);

            // Events without data keep only the first two original bytes, so the stored bytes
            // match the 2-byte Length.
            if (e.EventType != MgcEvents.Error && e.EventType != MgcEvents.FirmwareChanged && e.EventType != MgcEvents.FirmwareChangedAlt)
            {
                e.HasEventData = false;
                e.Length = 2;
                byte[] a = new byte[2];
                a[0] = e.OriginalBytes[0];
                a[1] = e.OriginalBytes[1];
                e.OriginalBytes = a;
            }

            if (e.EventType == MgcEvents.Error)
            {
                e.HasEventData = true;
                e.Length = 4;
                // Error details are restricted and are hidden by ToString(false).
                e.IsRestricted = true;
            }

            if (e.EventType == MgcEvents.FirmwareChanged || e.EventType == MgcEvents.FirmwareChangedAlt)
            {
                e.HasEventData = true;
                e.Length = 4;
                e.IsRestricted = false;
            }

            return e;
        }

        /// <summary>
        /// Unpacks a 4.8.4-bit revision; for example, 0x1234 gives " 1.35.4". The leading space is
        /// there because the caller appends the result directly.
        /// </summary>
        public static string EventNumToFirmwareRev(UInt16 num)
        {
            UInt16 Ehi = (UInt16)((num & 0xF000) >> 12);
            UInt16 Emid = (UInt16)((num & 0x0FF0) >> 4);
            UInt16 Elo = (UInt16)(num & (UInt16)0x000F);

            return String.Format(" {0}.{1}.{2}", Ehi, Emid, Elo);
        }

        /// <summary>
        /// Alternate 3.6.7-bit packing; for example, 0x2081 gives " 1.1.1".
        /// </summary>
        public static string EventNumToFirmwareRevAlt(UInt16 num)
        {
            UInt16 Ehi = (UInt16)((num & 0xE000) >> 13);
            UInt16 Emid = (UInt16)((num & 0x1F80) >> 7);
            UInt16 Elo = (UInt16)(num & (UInt16)0x007F);

            return String.Format(" {0}.{1}.{2}", Ehi, Emid, Elo);
        }

        public override string ToString()
        {
            return this.ToString(true);
        }


        /// <summary>
        /// Builds the display text. Restricted events give an empty string when showRestricted is
        /// false.
        /// </summary>
        public override string ToString(bool showRestricted)
        {
            if (IsRestricted && !showRestricted)
                return string.Empty;

            string res;
            // These two combinations are given their own names ahead of the generic wording, so
            // the order of the checks matters.
            if (SensorType == MgcPumpSensorType.Device && EventType == MgcEvents.BumpTesting)
                res = "Beeper Test";
            else if (SensorType == MgcPumpSensorType.Pump && EventType == MgcEvents.SelfTesting)
                res = "Pump Test";
            else if (SensorType == MgcPumpSensorType.Device)
                res = MgcDataLogEvent.EventToString(EventType);
            else
                res = SensorType.ToString() + " " + MgcDataLogEvent.EventToString(EventType);

            string str = EnumStrings.ToString(this.EventStatus);
            if (!string.IsNullOrEmpty(str))
                res += " " + str;


            if (HasEventData)
            {
                string str2 = "";
                if (EventType == MgcEvents.FirmwareChanged)
                    str2 = EventNumToFirmwareRev(EventData);
                else if (EventType == MgcEvents.FirmwareChangedAlt)
                    str2 = EventNumToFirmwareRevAlt(EventData);
                else if (EventType == MgcEvents.Error)
                {
                    // For errors, the label built so far is replaced, so the sensor name and
                    // status are dropped from the text.
                    res = "Event:";
                    int evntDt = EventData;
                    bool sOffset = false;
                    // Codes of 61000 and up carry a sensor band in the thousands digit and a
                    // result code in the remainder; for example, 63022 gives "CO Cal Attempt Zero
                    // FAIL". The bands must be tested from highest to lowest.
                    if (evntDt >= 61000)
                    {
                        if (evntDt >= 64000)
                        {
                            str2 = "H2S ";
                            evntDt -= 64000;
                            // Only H2S and CO set sOffset, which changes the wording of result
                            // code 5.
                            sOffset = true;
                        }
                        else if (evntDt >= 63000)
                        {
                            str2 = "CO ";
                            evntDt -= 63000;
                            sOffset = true;
                        }
                        else if (evntDt >= 62000)
                        {
                            str2 = "O2 ";
                            evntDt -= 62000;
                        }
                        else if (evntDt >= 61000)
                        {
                            str2 = "LEL ";
                            evntDt -= 61000;
                        }

                        switch (evntDt)
                        {
                            case 0:
                                str2 += "OK";
                                break;
                            case 1:
                                str2 += "Self test OK";
                                break;
                            case 2:
                                str2 += "Self test Deferred";
                                break;
                            case 3:
                                str2 += "Self test Zero Low FAIL";
                                break;
                            case 4:
                                str2 += "Self test Pulse FAIL";
                                break;
                            case 5:
                                str2 += sOffset ? "Self test Zero High FAIL" : "Self test FAIL";
                                break;
                            case 6:
                                str2 += "Self test caused ERROR";
                                break;
                            case 7:
                                str2 += "Self test Deferred too many times";
                                break;
                            case 8:
                                str2 += "Self test OTHER";
                                break;
                            case 9:
                                str2 += "Pellistor detected";
                                break;
                            case 10:
                                str2 += "MEMS Pellistor detected";
                                break;
                            case 20:
                                str2 += "Cal Attempt OK";
                                break;
                            case 21:
                                str2 += "Cal Attempt UNCALIBRATED";
                                break;
                            case 22:
                                str2 += "Cal Attempt Zero FAIL";
                                break;
                            case 23:
                                str2 += "Cal Attempt Weak FAIL";
                                break;
                            case 24:
                                str2 += "Cal Attempt Strong FAIL";
                                break;
                            case 25:
                                str2 += "Cal Attempt Slow FAIL";
                                break;
                            case 26:
                                str2 += "Cal Attempt Unstable FAIL";
                                break;
                            case 27:
                                str2 += "Cal Attempt Digital FAIL";
                                break;
                            case 28:
                                str2 += "Cal Attempt other FAIL";
                                break;
                            case 29:
                                str2 += "Cal Attempt Gas not detected";
                                break;
                            case 30:
                                str2 += "Cal Attempt Gas dropped out";
                                break;
                            case 31:
                                str2 += "MIPEX, Status Tx";
                                break;
                            case 32:
                                str2 += "MIPEX, Status OK";
                                break;
                            case 33:
                                str2 += "MIPEX, Zero Qued";
                                break;
                            case 34:
                                str2 += "MIPEX, Zero Tx";
                                break;
                            case 35:
                                str2 += "MIPEX, Zero OK";
                                break;
                            case 36:
                                str2 += "MIPEX, Cal. Tx";
                                break;
                            case 37:
                                str2 += "MIPEX, Cal. OK";
                                break;
                            case 38:
                                str2 += "MIPEX, Timed Out FAIL";
                                break;
                            default:
                                str2 += "-" + evntDt;
                                break;
                        }
                    }
                    else if (evntDt >= 32768)
                    {

                        UInt16 temp1 = (UInt16)(EventData & 0xFF);
                        // temp2 is the low byte read as signed, so 0xFF becomes -1; temp3 is the
                        // same byte unsigned.
                        double temp2 = (temp1 <= 127 ? (Int16)temp1 : (Int16)(temp1 | 0xFF00));
                        double temp3 = temp1;
                        UInt16 id = (UInt16)((UInt16)(EventData >> 8) & 0x7F);
                        switch (id)
                        {
                            case 0:
                                str2 = "H2S ST MIN:" + (temp3 / 100) + "V";
                                break;
                            case 1:
                                str2 = "CO ST MIN:" + (temp3 / 100) + "V";
                                break;
                            case 2:
                                str2 = "H2S ST Recovery T:" + temp1 + "ms";
                                break;
                            case 3:
                                str2 = "CO ST Recovery T:" + temp1 + "ms";
                                break;
                            case 4:
                                str2 = "H2S Cal. Tau:" + temp1;
                                break;
                            case 5:
                                str2 = "CO Cal. Tau:" + temp1;
                                break;
                            case 6:
                                str2 = "O2 Cal. Tau:" + temp1;
                                break;
                            case 7:
                                str2 = "LEL Cal. Tau:" + temp1;
                                break;
                            case 8:
                                str2 = "H2S Cal. Stability:" + (temp2 / 10) + "ppm";
                                break;
                            case 9:
                                str2 = "CO Cal. Stability:" + (temp2 / 10) + "ppm";
                                break;
                            case 10:
                                str2 = "H2S Cal. Sensitivity:" + temp3 + "XnA/ppm (lim. res., X is any #)";
                                break;
                            case 11:
                                str2 = "CO Cal. Sensitivity:" + temp3 + "nA/ppm";
                                break;
                            case 12:
                                str2 = "Tau Buffer t of gas:" + temp1;
                                break;
                            case 13:
                                str2 = "Tau final:" + temp1;
                                break;
                            case 14:
                            case 15:
                                // The raw byte is scaled by 5 mV; for example, 100 gives 0.5 V,
                                // which falls inside the 0.4 to 0.6 V pass band.
                                temp3 = temp3 * 5 / 1000;
                                if (id == 14)
                                    str2 = "H2S";
                                else
                                    str2 = "CO";
                                str2 += " ST Base:" + temp3 + "V";
                                if (temp3 >= 0.4 && temp3 <= 0.6)
                                    str2 += "( OK )";
                                else
                                    str2 += "( FAIL )";
                                break;
                            case 16:
                            case 17:
                                if (id == 16)
                                    str2 = "H2S";
                                else
                                    str2 = "CO";
                                str2 += " ST Pulse Response:" + temp1;
                                // Values 0 to 222 pass; the bracketed text then estimates the
                                // meaning on separate bands, where 255 means above base voltage.
                                if (temp1 < 223)
                                    str2 += "(OK)";
                                else
                                    str2 += "(FAIL)";

                                if (temp1 == 255)
                                    str2 += "[>baseV]";
                                else if (temp1 < 128)
                                    str2 += "[" + (128 - temp1) + "ms]";
                                else if (temp1 <= 223)
                                    str2 += "[min.~" + Math.Round(((temp3 - 128) / (223 - 128) * (0.325 - 0)), 3) + "V]";
                                else
                                    str2 += "[min.~" + Math.Round((0.325 + ((temp3 - 223) / (255 - 223) * (0.5 - 0.325))), 3) + "V]";
                                break;
                            case 18:
                                // This line appends to an empty str2, so the text starts with a
                                // space. Scaling is 3/256 V per count; for example, 128 gives 1.5
                                // V.
                                str2 += " ST LEL Test:" + Math.Round((temp3 * 3 / 256), 3) + "V";
                                break;
                            default:
                                // The raw log type shown here keeps the high bit, which is 1 on
                                // this path, so it shows the id plus 128.
                                str2 = "LogType:" + (UInt16)((EventData >> 8) & 0xFF) + " value:" + temp1;
                                break;
                        }
                    }
                    else
                    {
                        switch (evntDt)
                        {
                            case 0:
                                str2 += "OK";
                                break;
                            case 1:
                                str2 += "Config Memory Corrupt ERROR";
                                break;
                            case 2:
                                str2 += "eventDataStr Memory Corrupt ERROR";
                                break;
                            case 3:
                                str2 += "Prog Memory Corrupt ERROR";
                                break;
                            case 4:
                                str2 += "NA ERROR";
                                break;
                            case 5:
                                str2 += "Bad Battery ERROR";
                                break;
                            case 6:
                                str2 += "Bad Sensor ERROR";
                                break;
                            case 7:
                                str2 += "Prog CRC ERROR";
                                break;
                            case 8:
                                str2 += "Mem CRC ERROR";
                                break;
                            case 9:
                                str2 += "Self Test Kick";
                                break;
                            default:
                                // Other low codes are shown as an offset from 26000, clamped to
                                // -1000 to 6000 and then divided by 10 for ppm; for example, 26500
                                // gives "[500](50ppm)".
                                double temp1 = evntDt - 26000;
                                if (temp1 < -1000)
                                    temp1 = -1000;
                                else if (temp1 > 6000)
                                    temp1 = 6000;
                                str2 += "#" + evntDt + "[" + (temp1) + "](" + temp1 / 10 + "ppm)";
                                break;
                        }
                    }
                }
                else
                {
                    res = "Undefined Event:";
                    int evntDt = EventData;
                    str2 = "-" + (int)evntDt;
                }

                res += " " + str2;

            }
            return res;
        }
    }
}
