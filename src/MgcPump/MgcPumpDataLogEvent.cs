/*
 * Decodes one pump data-log event from a data block and renders it as text. Parse first lets the
 * base class read the generic fields. It then sets the sensor and event types and decides, by
 * event type, whether the event carries data, how long it is and whether it is restricted.
 * ToString(bool) later builds a label from those fields and, for error and firmware events, turns
 * the 16-bit data word into text through several numeric ranges. Firmware numbers are split into
 * three version fields by one of two bit layouts.
 */
using LogParser.Interfaces;
using LogParser.Domain.Mgc;
using System;

namespace LogParser.Domain.MgcPump
{
    public class MgcPumpDataLogEvent : DataLogEventBase
    {
        public MgcEvents EventType { get; private set; }
        public MgcPumpSensorType SensorType { get; private set; }

        /// <summary>
        /// Returns null when the generic parse fails. Otherwise every event leaves with Length set
        /// here: 4 for error and firmware events, 2 for all others.
        /// </summary>
        public static IDataLogEvent Parse(byte[] dataBlock, int index)
        {
            // ParseGeneric fills the new event from dataBlock at index; the fields set after it
            // are derived from the SensorNum and EventTypeCode it read.
            MgcPumpDataLogEvent e = new MgcPumpDataLogEvent();
            if (!e.ParseGeneric(dataBlock, index))
                return null;

            // Both casts accept any number. A sensor number with no named member keeps its numeric
            // value and later prints as that number in the label.
            e.SensorType = ((MgcPumpSensorType)e.SensorNum);
            e.EventType = ((MgcEvents)e.EventTypeCode);

            // Events other than error and firmware carry no data, so OriginalBytes is cut to its
            // first two bytes to match a Length of 2.
            if (e.EventType != MgcEvents.Error && e.EventType != MgcEvents.FirmwareChanged && e.EventType != MgcEvents.FirmwareChangedAlt)
            {
                e.HasEventData = false;
                e.Length = 2;
                byte[] newBytes = new byte[2];
                newBytes[0] = e.OriginalBytes[0];
                newBytes[1] = e.OriginalBytes[1];
                e.OriginalBytes = newBytes;
            }

            // Error events are marked restricted, so ToString(false) hides them; the firmware
            // events below stay visible.
            if (e.EventType == MgcEvents.Error)
            {
                e.HasEventData = true;
                e.Length = 4;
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
        /// Splits the word into 4, 8 and 4 bits; for example, 0x1234 gives " 1.35.4". The result
        /// starts with a space.
        /// </summary>
        public static string EventNumToFirmwareRev(UInt16 num)
        {
            UInt16 Ehi = (UInt16)((num & 0xF000) >> 12);
            UInt16 Emid = (UInt16)((num & 0x0FF0) >> 4);
            UInt16 Elo = (UInt16)(num & 0x000F);

            return String.Format(" {0}.{1}.{2}", Ehi, Emid, Elo);
        }

        /// <summary>
        /// Splits the word into 3, 6 and 7 bits; for example, 0x2345 gives 1, 6 and 69, so the
        /// result is " 1.6.69".
        /// </summary>
        public static string EventNumToFirmwareRevAlt(UInt16 num)
        {
            UInt16 Ehi = (UInt16)((num & 0xE000) >> 13);
            UInt16 Emid = (UInt16)((num & 0x1F80) >> 7);
            UInt16 Elo = (UInt16)(num & 0x007F);

            return String.Format(" {0}.{1}.{2}", Ehi, Emid, Elo);
        }

        public override string ToString()
        {
            // Restricted events are included.
            return this.ToString(true);
        }


        public override string ToString(bool showRestricted)
        {
            // A restricted event asked for without showRestricted yields an empty string, not a
            // placeholder.
            if (IsRestricted && !showRestricted)
                return string.Empty;

            string res;
            // Two device and pump combinations get fixed names. Other device events show just the
            // event text, and every other sensor is prefixed with its enum name.
            if (SensorType == MgcPumpSensorType.Device && EventType == MgcEvents.BumpTesting)
                res = "Beeper Test";
            else if (SensorType == MgcPumpSensorType.Pump && EventType == MgcEvents.SelfTesting)
                res = "Pump Test";
            else if (SensorType == MgcPumpSensorType.Device)
                res = MgcDataLogEvent.EventToString(EventType);
            else
                res = SensorType.ToString() + " " + MgcDataLogEvent.EventToString(EventType);

            // Status text is appended only when EnumStrings returns a non-empty string for it.
            string eventStatusStr = EnumStrings.ToString(this.EventStatus);
            if (!string.IsNullOrEmpty(eventStatusStr))
                res += " " + eventStatusStr;


            // The branches below mostly fill extraNumberStr. Error events and unknown data events
            // also replace res, so for them the label and status text built above are dropped.
            if (HasEventData)
            {
                string extraNumberStr = "";
                // The version text already starts with a space, so the joined line holds two
                // spaces before the number.
                if (EventType == MgcEvents.FirmwareChanged)
                    extraNumberStr = EventNumToFirmwareRev(EventData);
                else if (EventType == MgcEvents.FirmwareChangedAlt)
                    extraNumberStr = EventNumToFirmwareRevAlt(EventData);
                else if (EventType == MgcEvents.Error)
                {
                    // Error data falls into three ranges: 61000 and up is a per-gas result code,
                    // 32768 to 60999 is a log type with a byte value, and values below 32768 are a
                    // device error or a raw number.
                    res = "Event:";
                    int eventDataTemp = EventData;
                    bool isExtendedSensor = false;
                    // Each gas owns a block of 1000 above its base offset. For example, 63021
                    // minus 63000 leaves 21, giving "CO Cal Attempt UNCALIBRATED".
                    if (eventDataTemp >= 61000)
                    {
                        if (eventDataTemp >= 64000)
                        {
                            extraNumberStr = "H2S ";
                            eventDataTemp -= 64000;
                            // Only H2S and CO set isExtendedSensor, which changes the wording of
                            // result code 5.
                            isExtendedSensor = true;
                        }
                        else if (eventDataTemp >= 63000)
                        {
                            extraNumberStr = "CO ";
                            eventDataTemp -= 63000;
                            isExtendedSensor = true;
                        }
                        else if (eventDataTemp >= 62000)
                        {
                            extraNumberStr = "O2 ";
                            eventDataTemp -= 62000;
                        }
                        else if (eventDataTemp >= 61000)
                        {
                            extraNumberStr = "LEL ";
                            eventDataTemp -= 61000;
                        }

                        // Codes with no case, such as 11 to 19 or anything above 38, show as a
                        // dash and the number; for example, 61050 gives "LEL -50".
                        switch (eventDataTemp)
                        {
                            case 0:
                                extraNumberStr += "OK";
                                break;
                            case 1:
                                extraNumberStr += "Self test OK";
                                break;
                            case 2:
                                extraNumberStr += "Self test Deferred";
                                break;
                            case 3:
                                extraNumberStr += "Self test Zero Low FAIL";
                                break;
                            case 4:
                                extraNumberStr += "Self test Pulse FAIL";
                                break;
                            case 5:
                                extraNumberStr += isExtendedSensor ? "Self test Zero High FAIL" : "Self test FAIL";
                                break;
                            case 6:
                                extraNumberStr += "Self test caused ERROR";
                                break;
                            case 7:
                                extraNumberStr += "Self test Deferred too many times";
                                break;
                            case 8:
                                extraNumberStr += "Self test OTHER";
                                break;
                            case 9:
                                extraNumberStr += "Pellistor detected";
                                break;
                            case 10:
                                extraNumberStr += "MEMS Pellistor detected";
                                break;
                            case 20:
                                extraNumberStr += "Cal Attempt OK";
                                break;
                            case 21:
                                extraNumberStr += "Cal Attempt UNCALIBRATED";
                                break;
                            case 22:
                                extraNumberStr += "Cal Attempt Zero FAIL";
                                break;
                            case 23:
                                extraNumberStr += "Cal Attempt Weak FAIL";
                                break;
                            case 24:
                                extraNumberStr += "Cal Attempt Strong FAIL";
                                break;
                            case 25:
                                extraNumberStr += "Cal Attempt Slow FAIL";
                                break;
                            case 26:
                                extraNumberStr += "Cal Attempt Unstable FAIL";
                                break;
                            case 27:
                                extraNumberStr += "Cal Attempt Digital FAIL";
                                break;
                            case 28:
                                extraNumberStr += "Cal Attempt other FAIL";
                                break;
                            case 29:
                                extraNumberStr += "Cal Attempt Gas not detected";
                                break;
                            case 30:
                                extraNumberStr += "Cal Attempt Gas dropped out";
                                break;
                            case 31:
                                extraNumberStr += "MIPEX, Status Tx";
                                break;
                            case 32:
                                extraNumberStr += "MIPEX, Status OK";
                                break;
                            case 33:
                                extraNumberStr += "MIPEX, Zero Qued";
                                break;
                            case 34:
                                extraNumberStr += "MIPEX, Zero Tx";
                                break;
                            case 35:
                                extraNumberStr += "MIPEX, Zero OK";
                                break;
                            case 36:
                                extraNumberStr += "MIPEX, Cal. Tx";
                                break;
                            case 37:
                                extraNumberStr += "MIPEX, Cal. OK";
                                break;
                            case 38:
                                extraNumberStr += "MIPEX, Timed Out FAIL";
                                break;
                            default:
                                extraNumberStr += "-" + eventDataTemp;
                                break;
                        }
                    }
                    else if (eventDataTemp >= 32768)
                    {

                        // The low byte holds the value and bits 8 to 14 hold the log type. For
                        // example, 0x8E64 (36452) gives log type 14 and value 100.
                        UInt16 byteV = (UInt16)(EventData & 0xFF);
                        // sByte is the low byte read as signed, so 0xFF becomes -1; uByte is the
                        // same byte unsigned.
                        double sByte = (byteV <= 127 ? (Int16)byteV : (Int16)(byteV | 0xFF00));
                        double uByte = byteV;
                        // Bit 15 is masked off because every value on this path has it set.
                        UInt16 logType = (UInt16)((EventData >> 8) & 0x7F);
                        switch (logType)
                        {
                            case 0:
                                // The ST MIN cases read the byte as hundredths of a volt, so 250
                                // shows as 2.5V.
                                extraNumberStr = "H2S ST MIN:" + (uByte / 100) + "V";
                                break;
                            case 1:
                                extraNumberStr = "CO ST MIN:" + (uByte / 100) + "V";
                                break;
                            case 2:
                                extraNumberStr = "H2S ST Recovery T:" + byteV + "ms";
                                break;
                            case 3:
                                extraNumberStr = "CO ST Recovery T:" + byteV + "ms";
                                break;
                            case 4:
                                // The Tau cases, and the buffer and final Tau cases below, print
                                // the raw unsigned byte without scaling.
                                extraNumberStr = "H2S Cal. Tau:" + byteV;
                                break;
                            case 5:
                                extraNumberStr = "CO Cal. Tau:" + byteV;
                                break;
                            case 6:
                                extraNumberStr = "O2 Cal. Tau:" + byteV;
                                break;
                            case 7:
                                extraNumberStr = "LEL Cal. Tau:" + byteV;
                                break;
                            case 8:
                                // Stability is read as signed tenths of a ppm; a byte of 0xFB is
                                // -5 and shows as -0.5ppm.
                                extraNumberStr = "H2S Cal. Stability:" + (sByte / 10) + "ppm";
                                break;
                            case 9:
                                extraNumberStr = "CO Cal. Stability:" + (sByte / 10) + "ppm";
                                break;
                            case 10:
                                // Sensitivity prints the unsigned byte unscaled, followed by a
                                // unit note.
                                extraNumberStr = "H2S Cal. Sensitivity:" + uByte + "XnA/ppm (lim. res., X is any #)";
                                break;
                            case 11:
                                extraNumberStr = "CO Cal. Sensitivity:" + uByte + "nA/ppm";
                                break;
                            case 12:
                                extraNumberStr = "Tau Buffer t of gas:" + byteV;
                                break;
                            case 13:
                                extraNumberStr = "Tau final:" + byteV;
                                break;
                            case 14:
                            case 15:
                                // The byte counts steps of 5 mV, so 100 gives 0.5V. That lies in
                                // the 0.4 to 0.6 V window and is marked OK.
                                uByte = uByte * 5 / 1000;
                                // Cases 14 and 15, like 16 and 17 below, share their code and pick
                                // the gas name from the log type.
                                if (logType == 14)
                                    extraNumberStr = "H2S";
                                else
                                    extraNumberStr = "CO";
                                extraNumberStr += " ST Base:" + uByte + "V";
                                if (uByte >= 0.4 && uByte <= 0.6)
                                    extraNumberStr += "( OK )";
                                else
                                    extraNumberStr += "( FAIL )";
                                break;
                            case 16:
                            case 17:
                                if (logType == 16)
                                    extraNumberStr = "H2S";
                                else
                                    extraNumberStr = "CO";
                                extraNumberStr += " ST Pulse Response:" + byteV;
                                // Values up to 222 pass and 223 and above fail. So 223 is marked
                                // FAIL yet still takes the lower voltage formula below.
                                if (byteV < 223)
                                    extraNumberStr += "(OK)";
                                else
                                    extraNumberStr += "(FAIL)";

                                // The bracket reads 255 as above base voltage and values under 128
                                // as 128 minus the value in ms. Higher values become a linear
                                // voltage: 128 to 223 map onto 0 to 0.325 V (for example, 160
                                // gives 0.109), and 224 to 254 map onto 0.325 to 0.5 V.
                                if (byteV == 255)
                                    extraNumberStr += "[>baseV]";
                                else if (byteV < 128)
                                    extraNumberStr += "[" + (128 - byteV) + "ms]";
                                else if (byteV <= 223)
                                    extraNumberStr += "[min.~" + Math.Round(((uByte - 128) / (223 - 128) * (0.325 - 0)), 3) + "V]";
                                else
                                    extraNumberStr += "[min.~" + Math.Round((0.325 + ((uByte - 223) / (255 - 223) * (0.5 - 0.325))), 3) + "V]";
                                break;
                            case 18:
                                // This line appends to an empty extraNumberStr, so the text starts
                                // with a space. Scaling is 3/256 V per count; for example, 128
                                // gives 1.5 V.
                                extraNumberStr += " ST LEL Test:" + Math.Round((uByte * 3 / 256), 3) + "V";
                                break;
                            default:
                                // The raw log type shown here keeps the high bit, which is 1 on
                                // this path, so it shows the log type plus 128.
                                extraNumberStr = "LogType:" + ((EventData >> 8) & 0xFF) + " value:" + byteV;
                                break;
                        }
                    }
                    else
                    {
                        // Below 32768, codes 0 to 9 name device errors and any other value is
                        // shown as a raw reading.
                        switch (eventDataTemp)
                        {
                            case 0:
                                extraNumberStr += "OK";
                                break;
                            case 1:
                                extraNumberStr += "Config Memory Corrupt ERROR";
                                break;
                            case 2:
                                extraNumberStr += "eventDataStr Memory Corrupt ERROR";
                                break;
                            case 3:
                                extraNumberStr += "Prog Memory Corrupt ERROR";
                                break;
                            case 4:
                                extraNumberStr += "NA ERROR";
                                break;
                            case 5:
                                extraNumberStr += "Bad Battery ERROR";
                                break;
                            case 6:
                                extraNumberStr += "Bad Sensor ERROR";
                                break;
                            case 7:
                                extraNumberStr += "Prog CRC ERROR";
                                break;
                            case 8:
                                extraNumberStr += "Mem CRC ERROR";
                                break;
                            case 9:
                                extraNumberStr += "Self Test Kick";
                                break;
                            default:
                                // The raw reading is offset by 26000 and clamped to -1000..6000,
                                // then shown again in tenths as ppm. For example, 26500 gives
                                // "#26500[500](50ppm)" and 10 gives "#10[-1000](-100ppm)".
                                double extraNumberTemp = eventDataTemp - 26000;
                                if (extraNumberTemp < -1000)
                                    extraNumberTemp = -1000;
                                else if (extraNumberTemp > 6000)
                                    extraNumberTemp = 6000;
                                // The ppm figure uses the clamped value, so it always stays
                                // between -100 and 600.
                                extraNumberStr += "#" + eventDataTemp + "[" + (extraNumberTemp) + "](" + extraNumberTemp / 10 + "ppm)";
                                break;
                        }
                    }
                }
                else
                {
                    // Any other event type that carries data is shown only as its raw number after
                    // a dash.
                    res = "Undefined Event:";
                    extraNumberStr = "-" + EventData;
                }

                // Every data-bearing event ends as its heading, a space and the extra text, for
                // example "Event: CO OK".
                res += " " + extraNumberStr;

            }
            // Without event data the result is just the label plus any status text.
            return res;
        }
    }
}
