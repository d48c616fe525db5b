// Stand-in for the route web service: a loopback service of the same contract whose path for
// two waypoints is the two ends and points evenly between them.
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Flow.WebPortal.BingMaps.RouteService;

namespace StandIns
{
	public class RouteServiceStandIn : IRouteService
	{
		const int Steps = 4;

		public RouteResponse CalculateRoute(RouteRequest request)
		{
			var from = request.Waypoints.First().Location;
			var to = request.Waypoints.Last().Location;
			var points = Enumerable.Range(0, Steps + 1).Select(i => new Location
			{
				Latitude = from.Latitude + (to.Latitude - from.Latitude) * i / Steps,
				Longitude = from.Longitude + (to.Longitude - from.Longitude) * i / Steps,
			}).ToArray();
			return new RouteResponse { Result = new RouteResult { RoutePath = new RoutePath { Points = points } } };
		}

		/// <summary>
		/// Opens the service at the address of the client endpoint BasicHttpBinding_IRouteService.
		/// </summary>
		public static ServiceHost Start()
		{
			var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
			var endpoint = client.Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Name == "BasicHttpBinding_IRouteService");
			var host = new ServiceHost(typeof(RouteServiceStandIn), endpoint.Address);
			host.AddServiceEndpoint(typeof(IRouteService), new BasicHttpBinding(), "");
			host.Open();
			return host;
		}
	}
}
