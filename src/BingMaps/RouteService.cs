/*
 * Declares the client side of a route calculation service for WCF. The service contract has one
 * operation that takes credentials, options and an ordered array of waypoints. It returns a result
 * whose route path is an array of latitude and longitude points. RouteServiceClient forwards each
 * call to the channel that ClientBase builds from a named endpoint configuration.
 */
namespace Flow.WebPortal.BingMaps.RouteService {
	using System.Runtime.Serialization;
	using System.ServiceModel;

	/// <summary>
	/// Client side of the route web service: the contract, its data and the client, for the
	/// members the portal calls. Binding and address come from the client endpoint configuration.
	/// </summary>
	[ServiceContract]
	public interface IRouteService {
		[OperationContract]
		RouteResponse CalculateRoute(RouteRequest request);
	}

	public class RouteServiceClient : ClientBase<IRouteService>, IRouteService {
		/// <summary>
		/// The name must match a client endpoint entry in configuration. ClientBase reads the
		/// binding and address from that entry.
		/// </summary>
		public RouteServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

		public RouteResponse CalculateRoute(RouteRequest request) {
			// This is a synchronous call through the proxy channel, so any service or transport
			// fault surfaces here as an exception.
			return Channel.CalculateRoute(request);
		}
	}

	[DataContract]
	public class RouteRequest {
		[DataMember] public Credentials Credentials { get; set; }
		[DataMember] public RouteOptions Options { get; set; }
		[DataMember] public Waypoint[] Waypoints { get; set; }
	}

	[DataContract]
	public class Credentials {
		[DataMember] public string ApplicationId { get; set; }
	}

	[DataContract]
	public class RouteOptions {
		[DataMember] public TravelMode Mode { get; set; }
		[DataMember] public RoutePathType RoutePathType { get; set; }
	}

	/// <summary>
	/// Driving is the only mode declared, so it is also the default value of RouteOptions.Mode.
	/// </summary>
	[DataContract]
	public enum TravelMode {
		[EnumMember] Driving,
	}

	[DataContract]
	public enum RoutePathType {
		/// <summary>
		/// Points is the only path type, which asks for the route as a list of points in
		/// RoutePath.Points.
		/// </summary>
		[EnumMember] Points,
	}

	[DataContract]
	public class Waypoint {
		[DataMember] public Location Location { get; set; }
	}

	/// <summary>
	/// This type is distinct from the portal's own Location entity and holds only coordinates.
	/// </summary>
	[DataContract]
	public class Location {
		[DataMember] public double Latitude { get; set; }
		[DataMember] public double Longitude { get; set; }
	}

	[DataContract]
	public class RouteResponse {
		[DataMember] public RouteResult Result { get; set; }
	}

	[DataContract]
	public class RouteResult {
		[DataMember] public RoutePath RoutePath { get; set; }
	}

	[DataContract]
	public class RoutePath {
		[DataMember] public Location[] Points { get; set; }
	}
}
