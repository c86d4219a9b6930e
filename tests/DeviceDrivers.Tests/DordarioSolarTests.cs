/*
 * Runs DordarioSolar against a local REST endpoint whose Day, Month, Year and Total values are in
 * Wh. The success test checks that the first DataRead packet equals the endpoint's body and that
 * points 0 to 3 hold those values divided by 1000; for example, 3456789012 Wh becomes 3456789.012
 * kWh. The failure test requests an unserved path and expects "404" in the error text, Failed set
 * and point 0 left at 0.
 */
using System.Collections.Generic;
using Renmevik.Drivers.Dordario;
using SolarRestEndpoint;
using Xunit;

namespace DeviceDrivers.Tests
{
    public class DordarioSolarTests
    {
        private static SolarEndpoint Endpoint()
        {
            var endpoint = new SolarEndpoint { Day = 12345, Month = 234567, Year = 3456789, Total = 3456789012 };
            endpoint.Start(0);
            return endpoint;
        }

        [Fact]
        public void DordarioSolar_gets_the_endpoint_and_turns_Wh_into_kWh()
        {
            var endpoint = Endpoint();
            var solar = new DordarioSolar { RequestUri = $"http://127.0.0.1:{endpoint.Port}/api/power", RequestInterval = 100 };
            var bodies = new List<string>();
            solar.DataRead += (s, e) => { lock (bodies) bodies.Add(e.Packet); };

            Poll.Run(solar, () => { lock (bodies) return bodies.Count > 0; });
            endpoint.Stop();

            Assert.Equal(endpoint.Body(), bodies[0]);
            Assert.Equal(new[] { 12.345, 234.567, 3456.789, 3456789.012 }, System.Array.ConvertAll(new[] { 0, 1, 2, 3 }, solar.GetPointValue));
        }

        [Fact]
        public void DordarioSolar_reports_an_http_error_and_fails()
        {
            var endpoint = Endpoint();
            var solar = new DordarioSolar { RequestUri = $"http://127.0.0.1:{endpoint.Port}/api/none", RequestInterval = 100 };
            var errors = new List<string>();
            var failed = false;
            // Failed is read inside the handler, at the moment the error is raised, rather than
            // after Stop.
            solar.ErrorOccurred += (s, e) => { lock (errors) { errors.Add(e.Message); failed = solar.Failed; } };

            Poll.Run(solar, () => { lock (errors) return errors.Count > 0; });
            endpoint.Stop();

            Assert.Contains("404", errors[0]);
            Assert.True(failed);
            Assert.Equal(0, solar.GetPointValue(0));
        }
    }
}
