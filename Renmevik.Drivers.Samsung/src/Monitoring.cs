/*
 * Builds the XML request that asks the controller for monitoring data on all indoor units, and
 * turns the controller's XML reply into typed objects. GetRequest fills a Request with fixed
 * header values and an empty all element, then hands it to Helper.ObjToXml. GetResponse passes the
 * reply text to Helper.XmlToObj and casts the result to Response. The reply nests as root,
 * getMonitoring and all, then one indoor element per unit; each unit holds a single indoorDetail
 * whose attributes carry that unit's readings. Nothing is kept between calls, so either method can
 * be called at any time and in any order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renmevik.Drivers.Samsung
{
    /// <summary>
    /// Nesting the message classes here lets Header, Request and Response reuse the same short
    /// names as the other message classes without clashing.
    /// </summary>
    public class Monitoring
    {
        //request
        [XmlRoot(ElementName = "header")]
        public class Header
        {
            /// <summary>
            /// Both Request and Response use this header shape. Every attribute is a string, so
            /// XmlSerializer leaves a null value out when writing, and an attribute missing from a
            /// reply stays null.
            /// </summary>
            [XmlAttribute(AttributeName = "sa")]
            public string Sa { get; set; }
            [XmlAttribute(AttributeName = "da")]
            public string Da { get; set; }
            [XmlAttribute(AttributeName = "messageType")]
            public string MessageType { get; set; }
            [XmlAttribute(AttributeName = "dateTime")]
            public string Datetime { get; set; }
            [XmlAttribute(AttributeName = "dvmControlMode")]
            public string DvmControlMode { get; set; }
        }

        /// <summary>
        /// XmlRoot only takes effect when this class is serialized on its own. Inside Request, the
        /// XmlElement name on the property decides the element name.
        /// </summary>
        [XmlRoot(ElementName = "getMonitoring")]
        public class GetMonitoring
        {
            /// <summary>
            /// The type is string so the request can carry an empty all element. In
            /// ResponseGetMonitoring the same element name holds the nested unit list instead.
            /// </summary>
            [XmlElement(ElementName = "all")]
            public string All { get; set; }
        }

        [XmlRoot(ElementName = "root")]
        public class Request
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "getMonitoring")]
            public GetMonitoring GetMonitoring { get; set; }
        }
        // request

        //response
        [XmlRoot(ElementName = "indoorDetail")]
        public class IndoorDetail
        {
            /// <summary>
            /// Every reading arrives as an attribute and is kept as raw text, so callers must parse
            /// numbers, flags and temperatures themselves. An attribute the controller leaves out
            /// stays null, not zero or false.
            /// </summary>
            [XmlAttribute(AttributeName = "power")]
            public string Power { get; set; }
            [XmlAttribute(AttributeName = "accumPowerOnTime")]
            public string AccumPowerOnTime { get; set; }
            [XmlAttribute(AttributeName = "accumThermoOnTime")]
            public string AccumThermoOnTime { get; set; }
            /// <summary>
            /// No unit conversion or range check is done on any temperature here; each value keeps
            /// exactly the text the controller sent.
            /// </summary>
            [XmlAttribute(AttributeName = "setTemp")]
            public string SetTemp { get; set; }
            [XmlAttribute(AttributeName = "autoCoolSetTemp")]
            public string AutoCoolSetTemp { get; set; }
            [XmlAttribute(AttributeName = "autoHeatSetTemp")]
            public string AutoHeatSetTemp { get; set; }
            [XmlAttribute(AttributeName = "autoMode")]
            public string AutoMode { get; set; }
            [XmlAttribute(AttributeName = "roomTemp")]
            public string RoomTemp { get; set; }
            [XmlAttribute(AttributeName = "tempInterval")]
            public string TempInterval { get; set; }
            [XmlAttribute(AttributeName = "opMode")]
            public string OpMode { get; set; }
            [XmlAttribute(AttributeName = "airSwing_UD")]
            public string AirSwing_UD { get; set; }
            [XmlAttribute(AttributeName = "airSwing_LR")]
            public string AirSwing_LR { get; set; }
            [XmlAttribute(AttributeName = "alternativeMode")]
            public string AlternativeMode { get; set; }
            [XmlAttribute(AttributeName = "mdsOptDirection")]
            public string MdsOptDirection { get; set; }
            [XmlAttribute(AttributeName = "fanSpeed")]
            public string FanSpeed { get; set; }
            [XmlAttribute(AttributeName = "dischargeCoolSetTemp")]
            public string DischargeCoolSetTemp { get; set; }
            [XmlAttribute(AttributeName = "dischargeHeatSetTemp")]
            public string DischargeHeatSetTemp { get; set; }
            [XmlAttribute(AttributeName = "dischargeDrySetTemp")]
            public string DischargeDrySetTemp { get; set; }
            [XmlAttribute(AttributeName = "dischargeCurrentTemp")]
            public string DischargeCurrentTemp { get; set; }
            [XmlAttribute(AttributeName = "dischargeCoolMinSetTemp")]
            public string DischargeCoolMinSetTemp { get; set; }
            [XmlAttribute(AttributeName = "spi")]
            public string Spi { get; set; }
            [XmlAttribute(AttributeName = "humanSensor")]
            public string HumanSensor { get; set; }
            [XmlAttribute(AttributeName = "useHumanSensor")]
            public string UseHumanSensor { get; set; }
            [XmlAttribute(AttributeName = "useAutoClean")]
            public string UseAutoClean { get; set; }
            [XmlAttribute(AttributeName = "useSpi")]
            public string UseSpi { get; set; }
            [XmlAttribute(AttributeName = "usePurity")]
            public string UsePurity { get; set; }
            /// <summary>
            /// The wire name comes only from AttributeName. Renaming a property does not change
            /// what is read, but changing the attribute string stops that value from being filled.
            /// </summary>
            [XmlAttribute(AttributeName = "pm10_0")]
            public string Pm10_0 { get; set; }
            [XmlAttribute(AttributeName = "pm2_5")]
            public string Pm2_5 { get; set; }
            [XmlAttribute(AttributeName = "pm1_0")]
            public string Pm1_0 { get; set; }
            [XmlAttribute(AttributeName = "purity")]
            public string Purity { get; set; }
            [XmlAttribute(AttributeName = "useStillAir")]
            public string UseStillAir { get; set; }
            [XmlAttribute(AttributeName = "useOaIntake")]
            public string UseOaIntake { get; set; }
            [XmlAttribute(AttributeName = "useOutdoorCool")]
            public string UseOutdoorCool { get; set; }
            [XmlAttribute(AttributeName = "useHumidification")]
            public string UseHumidification { get; set; }
            [XmlAttribute(AttributeName = "useSetHumidity")]
            public string UseSetHumidity { get; set; }
            [XmlAttribute(AttributeName = "useLRSwing")]
            public string UseLRSwing { get; set; }
            [XmlAttribute(AttributeName = "dischargeTempControl")]
            public string DischargeTempControl { get; set; }
            [XmlAttribute(AttributeName = "useDischargeSetTemp")]
            public string UseDischargeSetTemp { get; set; }
            [XmlAttribute(AttributeName = "useEHSPowerMode")]
            public string UseEHSPowerMode { get; set; }
            [XmlAttribute(AttributeName = "useVacancyControl")]
            public string UseVacancyControl { get; set; }
            [XmlAttribute(AttributeName = "useEHSForceMode")]
            public string UseEHSForceMode { get; set; }
            [XmlAttribute(AttributeName = "useAirFlow")]
            public string UseAirFlow { get; set; }
            [XmlAttribute(AttributeName = "useMdsOptDirect")]
            public string UseMdsOptDirect { get; set; }
            [XmlAttribute(AttributeName = "useDsp")]
            public string UseDsp { get; set; }
            [XmlAttribute(AttributeName = "useWaterTankCool")]
            public string UseWaterTankCool { get; set; }
            [XmlAttribute(AttributeName = "useOpModeLimit")]
            public string UseOpModeLimit { get; set; }
            [XmlAttribute(AttributeName = "useHeatMode")]
            public string UseHeatMode { get; set; }
            [XmlAttribute(AttributeName = "useCoolMode")]
            public string UseCoolMode { get; set; }
            /// <summary>
            /// Kept as the controller's raw text; nothing here maps it to codes or messages.
            /// </summary>
            [XmlAttribute(AttributeName = "error")]
            public string Error { get; set; }
            [XmlAttribute(AttributeName = "peakStatus")]
            public string PeakStatus { get; set; }
            [XmlAttribute(AttributeName = "evapInTemp")]
            public string EvapInTemp { get; set; }

            [XmlAttribute(AttributeName = "evapOutTemp")]
            public string EvapOutTemp { get; set; }
            [XmlAttribute(AttributeName = "capaCode")]
            public string CapaCode { get; set; }
            [XmlAttribute(AttributeName = "absoluteCapaCode")]
            public string AbsoluteCapaCode { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
            [XmlAttribute(AttributeName = "remoconEnable")]
            public string RemoconEnable { get; set; }

            [XmlAttribute(AttributeName = "filterWarning")]
            public string FilterWarning { get; set; }
            [XmlAttribute(AttributeName = "defrostOn")]
            public string DefrostOn { get; set; }
            [XmlAttribute(AttributeName = "eev")]
            public string Eev { get; set; }
            [XmlAttribute(AttributeName = "temperatureScale")]
            public string TemperatureScale { get; set; }
            /// <summary>
            /// The min and max pairs are stored separately and are never checked against each other
            /// or against setTemp in this class.
            /// </summary>
            [XmlAttribute(AttributeName = "maxTempCool")]
            public string MaxTempCool { get; set; }
            [XmlAttribute(AttributeName = "minTempCool")]
            public string MinTempCool { get; set; }
            [XmlAttribute(AttributeName = "maxTempHeat")]
            public string MaxTempHeat { get; set; }
            [XmlAttribute(AttributeName = "minTempHeat")]
            public string MinTempHeat { get; set; }
            [XmlAttribute(AttributeName = "maxTempAuto")]
            public string MaxTempAuto { get; set; }
            [XmlAttribute(AttributeName = "minTempAuto")]
            public string MinTempAuto { get; set; }
            [XmlAttribute(AttributeName = "maxTempDry")]
            public string MaxTempDry { get; set; }
            [XmlAttribute(AttributeName = "minTempDry")]
            public string MinTempDry { get; set; }

            [XmlAttribute(AttributeName = "maxDischargeTempCool")]
            public string MaxDischargeTempCool { get; set; }
            [XmlAttribute(AttributeName = "minDischargeTempCool")]
            public string MinDischargeTempCool { get; set; }
            [XmlAttribute(AttributeName = "maxDischargeTempHeat")]
            public string MaxDischargeTempHeat { get; set; }
            [XmlAttribute(AttributeName = "minDischargeTempHeat")]
            public string MinDischargeTempHeat { get; set; }

            [XmlAttribute(AttributeName = "upperTemperatureLimit")]
            public string UpperTemperatureLimit { get; set; }
            [XmlAttribute(AttributeName = "upperTemperature")]
            public string UpperTemperature { get; set; }
            [XmlAttribute(AttributeName = "heatLowerTemperatureLimit")]
            public string HeatLowerTemperatureLimit { get; set; }
            [XmlAttribute(AttributeName = "heatLowerTemperature")]
            public string HeatLowerTemperature { get; set; }
            [XmlAttribute(AttributeName = "lowerTemperatureLimit")]
            public string LowerTemperatureLimit { get; set; }
            [XmlAttribute(AttributeName = "lowerTemperature")]
            public string LowerTemperature { get; set; }
            [XmlAttribute(AttributeName = "coolUpperTemperatureLimit")]
            public string CoolUpperTemperatureLimit { get; set; }
            [XmlAttribute(AttributeName = "coolUpperTemperature")]
            public string CoolUpperTemperature { get; set; }
            [XmlAttribute(AttributeName = "useMode")]
            public string UseMode { get; set; }
            [XmlAttribute(AttributeName = "controlMode")]
            public string ControlMode { get; set; }
            [XmlAttribute(AttributeName = "isTempLimited")]
            public string IsTempLimited { get; set; }
            [XmlAttribute(AttributeName = "isScheduled")]
            public string IsScheduled { get; set; }
            [XmlAttribute(AttributeName = "vacancyStatus")]
            public string VacancyStatus { get; set; }
            [XmlAttribute(AttributeName = "fanSpeedAbleFunction")]
            public string FanSpeedAbleFunction { get; set; }
            [XmlAttribute(AttributeName = "mcuInfo")]
            public string McuInfo { get; set; }
        }

        /// <summary>
        /// One unit in the reply: addr identifies it and indoorDetail holds its readings. An indoor
        /// element without an indoorDetail child deserializes with IndoorDetail left null.
        /// </summary>
        [XmlRoot(ElementName = "indoor")]
        public class Indoor
        {
            [XmlElement(ElementName = "indoorDetail")]
            public IndoorDetail IndoorDetail { get; set; }
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
        }

        [XmlRoot(ElementName = "all")]
        public class All
        {
            /// <summary>
            /// XmlElement on a list maps each repeated indoor element straight into the list with
            /// no wrapper element, so indoor children sit directly under all. Units are added in
            /// the order they appear in the reply.
            /// </summary>
            [XmlElement(ElementName = "indoor")]
            public List<Indoor> Indoor { get; set; }
        }

        /// <summary>
        /// This is kept apart from the request's GetMonitoring because here all is a nested element
        /// rather than a string, even though both use the getMonitoring element name.
        /// </summary>
        [XmlRoot(ElementName = "getMonitoring")]
        public class ResponseGetMonitoring
        {
            [XmlElement(ElementName = "all")]
            public All All { get; set; }
        }

        /// <summary>
        /// Deserialization target for GetResponse. It reuses the request's Header class, so the
        /// reply header reads into the same five string attributes. By default XmlSerializer skips
        /// reply elements or attributes that no property maps, instead of failing.
        /// </summary>
        [XmlRoot(ElementName = "root")]
        public class Response
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "getMonitoring")]
            public ResponseGetMonitoring ResponseGetMonitoring { get; set; }
        }
        //response

        public static string GetRequest()
        {
            // Each call builds a new request with fixed header values and the current local time.
            // DateTime.Now carries no zone offset; HH is the 24-hour clock, and the colon in a
            // custom format is the culture's time separator, so another culture can change that
            // character. All is set to an empty string rather than null so XmlSerializer writes an
            // empty all element; a null string would drop it.
            Request request = new Request
            {
                Header = new Header
                {
                    Sa = "mfc",
                    Da = "dms",
                    MessageType = "request",
                    Datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    DvmControlMode = "individual"
                },
                GetMonitoring = new GetMonitoring
                {
                    All = ""
                }
            };

            try
            {
                // Any exception raised while serializing reaches the caller unchanged, because the
                // catch block only rethrows it.
                return Helper.ObjToXml(request);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public static Response GetResponse(string xmlText)
        {
            try
            {
                // The as cast returns null rather than throwing when XmlToObj returns something
                // other than a Response; errors raised inside XmlToObj still propagate. A reply
                // without getMonitoring or all leaves that level null, so check each level before
                // reaching the indoor list.
                return Helper.XmlToObj(xmlText, typeof(Response)) as Response;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
