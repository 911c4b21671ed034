/*
 * Decodes MGC data-log events from raw blocks and renders them as display text. Parse lets the
 * shared base logic read the event and casts its sensor number and event code to MGC enums. By
 * event type, it then sets the length, whether two data bytes follow and whether the event is
 * restricted. ToString builds a label from sensor, event and status. Firmware events get a version
 * decoded from their data, and error events have the label replaced by a diagnostic whose meaning
 * depends on the numeric range of the data.
 */
using System;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcDataLogEvent : DataLogEventBase
    {
        public MgcEvents EventType { get; private set; }

        public MgcSensorType SensorType { get; private set; }

        // Required by IL2CPP.
        public MgcDataLogEvent () { }

        /// <summary>
        /// Returns null when ParseGeneric reports failure, so callers must check the result before
        /// use.
        /// </summary>
        public static IDataLogEvent Parse(byte[] dataBlock, int index)
        {
            MgcDataLogEvent dataLogEvent = new MgcDataLogEvent();
            if (!dataLogEvent.ParseGeneric(dataBlock, index))
            {
                return null;
            }
            // These are plain casts, so numbers with no matching enum member pass through
            // unchanged.
            dataLogEvent.SensorType = (MgcSensorType)dataLogEvent.SensorNum;
            dataLogEvent.EventType = (MgcEvents)dataLogEvent.EventTypeCode;

            if (dataLogEvent.EventType != MgcEvents.Error &&
                dataLogEvent.EventType != MgcEvents.FirmwareChanged &&
                dataLogEvent.EventType != MgcEvents.FirmwareChangedAlt)
            {
                dataLogEvent.HasEventData = false;
                // All other event types are two bytes long and carry no data, so OriginalBytes is
                // cut to its first two bytes; this relies on it holding at least two.
                dataLogEvent.Length = 2;
                byte[] newBytes = new byte[2];
                newBytes[0] = dataLogEvent.OriginalBytes[0];
                newBytes[1] = dataLogEvent.OriginalBytes[1];
                dataLogEvent.OriginalBytes = newBytes;
            }

            if (dataLogEvent.EventType == MgcEvents.Error)
            {
                // Errors use the two extra bytes and are restricted, so ToString(false) hides
                // them.
                dataLogEvent.HasEventData = true;
                dataLogEvent.Length = 4;
                dataLogEvent.IsRestricted = true;
            }
            
            if (dataLogEvent.EventType == MgcEvents.FirmwareChanged ||
                dataLogEvent.EventType == MgcEvents.FirmwareChangedAlt)
            {
                // Firmware changes also take four bytes but stay visible whatever showRestricted
                // is.
                dataLogEvent.HasEventData = true;
                dataLogEvent.Length = 4;
                dataLogEvent.IsRestricted = false;
            }
            return dataLogEvent;
        }

        /// <summary>
        /// Both firmware event codes share one label, and unlisted events give an empty string.
        /// </summary>
        public static string EventToString(MgcEvents mgcEvent)
        {
            switch (mgcEvent)
            {
                case MgcEvents.Zeroing: return "Zero";
                case MgcEvents.Spanning: return "Spanning";
                case MgcEvents.Aborting: return "Calibration Aborted";
                case MgcEvents.SelfTesting: return "Self-Test";
                case MgcEvents.BumpTesting: return "Bump Test";
                case MgcEvents.TurnedOn: return "Power On";
                case MgcEvents.TurnedOffByUser: return "Power Off";
                case MgcEvents.TurnedOffAutomatic: return "Power Off (automatic)";
                case MgcEvents.IrActivated: return "IR Communication";
                case MgcEvents.Error: return "Error";
                case MgcEvents.FirmwareChanged: return "Firmware Changed";
                case MgcEvents.FirmwareChangedAlt: return "Firmware Changed";
                case MgcEvents.TravelModeStarted: return "Travel Mode Started";
                case MgcEvents.TravelModeButtonEnd: return "Travel Mode Button End";
                case MgcEvents.TravelModeTimerEnd: return "Travel Mode Timer End";
                default: return String.Empty;
            }
        }

        public static string EventNumToFirmwareRev(ushort num)
        {
            // Standard packing uses the top 4 bits, the middle 8 bits and the low 4 bits: 0x1234
            // gives " (1.35.4)".
            ushort one = (ushort)((num & 0xF000) >> 12);
            ushort two = (ushort)((num & 0x0FF0) >> 4);
            ushort three = (ushort)(num & 0x000F);
            // When the middle part is 0, 16 is added to the last part: 0x2005 gives " (2.0.21)".
            if (two == 0)
            {
                three += 16;
            }
            return String.Format(" ({0}.{1}.{2})", one, two, three);
        }

        /// <summary>
        /// Alternate packing: the top 3 bits hold the major part, the middle six bits (mask 0x1F80,
        /// shifted by 7) the middle part, and the low 7 bits the last part.
        /// </summary>
        public static string EventNumToFirmwareRevAlt(ushort num)
        {
            // Example: 0x2081 splits into 1, 1 and 1 and yields " 1.1.1", which, unlike the
            // standard form, has no parentheses.
            ushort one = (ushort)((num & 0xE000) >> 13);
            ushort two = (ushort)((num & 0x1F80) >> 7);
            ushort three = (ushort)(num & 0x007F);
            return String.Format(" {0}.{1}.{2}", one, two, three);
        }

        public override string ToString()
        {
            return ToString(true);
        }

        /// <summary>
        /// showRestricted matters only for restricted events, and hidden ones return an empty
        /// string.
        /// </summary>
        public override string ToString(bool showRestricted)
        {
            if (IsRestricted && !showRestricted)
            {
                return String.Empty;
            }

            // Misc events omit the sensor name, and a Misc bump test reads "Beeper Test".
            // Otherwise the sensor name leads, so a CO bump test gives "CO Bump Test", followed by
            // any non-empty status text.
            string eventStr = (this.SensorType == MgcSensorType.Misc && this.EventType == MgcEvents.BumpTesting) ? "Beeper Test" : ((this.SensorType == MgcSensorType.Misc) ? "" : this.SensorType.ToString() + " ") + EventToString(this.EventType);

            string eventStatusStr = EnumStrings.ToString(this.EventStatus);
            if (!String.IsNullOrEmpty(eventStatusStr))
            {
                eventStr += " " + eventStatusStr;
            }

            // Without event data, the label and status are the whole result.
            if (HasEventData)
            {
                string extraNumberStr = "";
                if (EventType == MgcEvents.FirmwareChanged)
                {
                    extraNumberStr = EventNumToFirmwareRev(EventData);
                }
                else if (EventType == MgcEvents.FirmwareChangedAlt)
                {
                    extraNumberStr = EventNumToFirmwareRevAlt(EventData);
                }
                else
                {
                    if (EventType == MgcEvents.Error)
                    {
                        // For errors, the sensor label and status built above are discarded, and
                        // the result becomes "Event:" plus a space and the decoded text.
                        eventStr = "Event:";
                        // This is a working copy that the band branches reduce, while the raw
                        // EventData is read directly in the other ranges.
                        int eventDataTemp = this.EventData;
                        bool isExtendedSensor = false;
                        // Values of 61000 and up carry a sensor prefix chosen by thousand band:
                        // 64000 and up is H2S, then CO, O2 and LEL downward. The band base is
                        // subtracted, so 63022 decodes to "CO Cal Attempt Zero FAIL".
                        if (eventDataTemp >= 61000)
                        {
                            if (eventDataTemp >= 64000)
                            {
                                extraNumberStr = "H2S ";
                                eventDataTemp -= 64000;
                                // Only the H2S and CO bands set this flag, and it changes only the
                                // wording of code 5.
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

                            // Remainders without a case print as a dash and the number, so 64100
                            // gives "H2S -100".
                            switch (eventDataTemp)
                            {
                                case 0x000: extraNumberStr += "OK"; break;
                                case 0x001: extraNumberStr += "Self test OK"; break;
                                case 0x002: extraNumberStr += "Self test Deferred"; break;
                                case 0x003: extraNumberStr += "Self test Zero Low FAIL"; break;
                                case 0x004: extraNumberStr += "Self test Pulse FAIL"; break; ;
                                case 0x005: extraNumberStr += isExtendedSensor ? "Self test Zero High FAIL" : "Self test FAIL"; break; ;
                                case 0x006: extraNumberStr += "Self test caused ERROR"; break; ;
                                case 0x007: extraNumberStr += "Self test Deferred too many times"; break; ;
                                case 0x008: extraNumberStr += "Self test OTHER"; break; ;
                                case 0x009: extraNumberStr += "Pellistor detected"; break; ;
                                case 0x00A: extraNumberStr += "MEMS Pellistor detected"; break; ;
                                case 20: extraNumberStr += "Cal Attempt OK"; break; ;
                                case 21: extraNumberStr += "Cal Attempt UNCALIBRATED"; break; ;
                                case 22: extraNumberStr += "Cal Attempt Zero FAIL"; break; ;
                                case 23: extraNumberStr += "Cal Attempt Weak FAIL"; break; ;
                                case 24: extraNumberStr += "Cal Attempt Strong FAIL"; break; ;
                                case 25: extraNumberStr += "Cal Attempt Slow FAIL"; break; ;
                                case 26: extraNumberStr += "Cal Attempt Unstable FAIL"; break; ;
                                case 27: extraNumberStr += "Cal Attempt Digital FAIL"; break; ;
                                case 28: extraNumberStr += "Cal Attempt other FAIL"; break; ;
                                case 29: extraNumberStr += "Cal Attempt Gas not detected"; break; ;
                                case 30: extraNumberStr += "Cal Attempt Gas dropped out"; break; ;
                                case 31: extraNumberStr += "MIPEX, Status Tx"; break; ;
                                case 32: extraNumberStr += "MIPEX, Status OK"; break; ;
                                case 33: extraNumberStr += "MIPEX, Zero Qued"; break; ;
                                case 34: extraNumberStr += "MIPEX, Zero Tx"; break; ;
                                case 35: extraNumberStr += "MIPEX, Zero OK"; break; ;
                                case 36: extraNumberStr += "MIPEX, Cal. Tx"; break; ;
                                case 37: extraNumberStr += "MIPEX, Cal. OK"; break; ;
                                case 38: extraNumberStr += "MIPEX, Timed Out FAIL"; break; ;
                                default: extraNumberStr += ("-" + eventDataTemp); break; ;
                            }
                        }
                        else if (eventDataTemp >= 32768)
                        {
                            // From 32768 to 60999, the low byte is a measured value and bits 8 to
                            // 14 select what it measures. Bit 15 is set throughout this range and
                            // masked out of logType.
                            ushort byteV = (ushort)(this.EventData & 255);
                            // This is a signed view of the low byte made by sign extension: 0xF6
                            // becomes -10, so a stability case prints -1ppm.
                            double sByte = byteV <= 127 ? (short)byteV : (short)(byteV | 0xFF00);
                            double uByte = byteV;
                            ushort logType = (ushort)((this.EventData >> 8) & 127);
                            switch (logType)
                            {
                                // For example, 0x8005 selects type 0 with value 5 and prints "H2S
                                // ST MIN:0.05V".
                                case 0x0000: extraNumberStr = "H2S ST MIN:" + ((uByte / 100.0)) + "V"; break;
                                case 0x0001: extraNumberStr = "CO ST MIN:" + ((uByte / 100.0)) + "V"; break;
                                case 0x0002: extraNumberStr = "H2S ST Recovery T:" + byteV + "ms"; break;
                                case 0x0003: extraNumberStr = "CO ST Recovery T:" + byteV + "ms"; break;
                                case 0x0004: extraNumberStr = "H2S Cal. Tau:" + byteV; break;
                                case 0x0005: extraNumberStr = "CO Cal. Tau:" + byteV; break;
                                case 0x0006: extraNumberStr = "O2 Cal. Tau:" + byteV; break;
                                case 0x0007: extraNumberStr = "LEL Cal. Tau:" + byteV; break;
                                case 0x0008: extraNumberStr = "H2S Cal. Stability:" + (sByte / 10.0) + "ppm"; break;
                                case 0x0009: extraNumberStr = "CO Cal. Stability:" + (sByte / 10.0) + "ppm"; break;
                                case 0x000A: extraNumberStr = "H2S Cal. Sensitivity:" + uByte + "XnA/ppm (lim. res., X is any #)"; break;
                                case 0x000B: extraNumberStr = "CO Cal. Sensitivity:" + uByte + "nA/ppm"; break;
                                case 0x000C: extraNumberStr = "Tau Buffer t of gas:" + byteV; break;
                                case 0x000D: extraNumberStr = "Tau final:" + byteV; break;
                                case 0x000e:
                                case 0x000f:
                                    // Scaled by 5/1000, so raw 100 gives 0.5V; results from 0.4 to
                                    // 0.6, that is raw 80 to 120, count as OK.
                                    uByte = uByte * 5.0 / 1000.0;
                                    extraNumberStr = (logType == 14) ? "H2S" : "CO";
                                    extraNumberStr += " ST Base:" + uByte + "V";
                                    extraNumberStr += (uByte >= 0.4 && uByte <= 0.6) ? "( OK )" : "( FAIL )";
                                    break;
                                case 0x0010:
                                case 0x0011:
                                    extraNumberStr = (logType == 16) ? "H2S" : "CO";
                                    extraNumberStr += " ST Pulse Response:" + byteV;
                                    // Values below 223 are OK. 255 is flagged as above base, and
                                    // below 128 prints 128 minus the value in ms. From 128 to 223
                                    // the value maps linearly onto 0 to 0.325V, so 175 prints
                                    // about 0.161V. From 224 to 254 it adds (value minus 223)/32
                                    // of 0.175V to 0.325V.
                                    extraNumberStr += (byteV < 223) ? "( OK )" : "( FAIL )";
                                    if (byteV == 255)
                                    {
                                        extraNumberStr += "[>baseV]";
                                    }
                                    else if (byteV < 128)
                                    {
                                        extraNumberStr += "[" + (128 - byteV) + "ms]";
                                    }
                                    else if (byteV <= 223)
                                    {
                                        extraNumberStr += "[min.~" + Math.Round(((uByte - 128) / (95.0) * (0.325)), 3) + "V]";
                                    }
                                    else
                                    {
                                        extraNumberStr += "[min.~" + Math.Round(0.325 + ((uByte - 223) / (32.0) * (.175)), 3) + "V]";
                                    }

                                    break;
                                case 0x0012:
                                    // Uses += on the still-empty string, so the text starts with a
                                    // space; a value of 128 gives 1.5V at 3/256 V per step.
                                    extraNumberStr += " ST LEL Test:" + Math.Round(((uByte) * (3.0 / 256.0)), 3) + "V";
                                    break;
                                // The printed type keeps bit 15 through the mask 255, so it reads
                                // 128 above logType: 0x9305 shows "LogType:147 value:5".
                                default: extraNumberStr = "LogType:" + ((this.EventData >> 8) & 255) + " value:" + byteV; break;
                            }
                        }
                        else switch (eventDataTemp)
                            {
                                // Below 32768, codes 0 to 9 have fixed texts and all others fall
                                // to the default.
                                case 0x000: extraNumberStr += "OK"; break;
                                case 0x001: extraNumberStr += "Config Memory Corrupt ERROR"; break;
                                case 0x002: extraNumberStr += "eventDataStr Memory Corrupt ERROR"; break;
                                case 0x003: extraNumberStr += "Prog Memory Corrupt ERROR"; break;
                                case 0x004: extraNumberStr += "NA ERROR"; break;
                                case 0x005: extraNumberStr += "Bad Battery ERROR"; break;
                                case 0x006: extraNumberStr += "Bad Sensor ERROR"; break;
                                case 0x007: extraNumberStr += "Prog CRC ERROR"; break;
                                case 0x008: extraNumberStr += "Mem CRC ERROR"; break;
                                case 0x009: extraNumberStr += "Self Test Kick"; break;
                                default:
                                    // Takes the offset from 26000, clamps it to -1000..6000 and
                                    // shows a tenth of it as ppm. So 26500 prints
                                    // "#26500[500](50ppm)" and 15 prints "#15[-1000](-100ppm)".
                                    double extraNumberTemp = eventDataTemp - 26000;
                                    if (extraNumberTemp < -1000) extraNumberTemp = -1000;
                                    else if (extraNumberTemp > 6000) extraNumberTemp = 6000;
                                    extraNumberStr += ("#" + eventDataTemp + "[" + extraNumberTemp + "](" + ((extraNumberTemp) / 10.0) + "ppm)"); break;
                            }
                    }
                    else
                    {
                        // Reached when an event type other than error or firmware has data; the
                        // raw value follows a dash.
                        eventStr = "Undefined Event:";
                        extraNumberStr = "-" + this.EventData;
                    }
                }
                // The separating space goes in even when the decoded text is empty.
                eventStr += " " + extraNumberStr;
            }
            return eventStr;
        }
    }
}
