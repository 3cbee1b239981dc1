using System.Configuration;
using System.ServiceModel;

namespace ValreviaDiscovery
{
	/// <summary>
	/// Abre el canal WCF de contrato T hacia la aplicación servidora de un sistema y componente.
	/// La dirección es la dirección base de las aplicaciones servidoras, leída de la clave
	/// ValreviaServidores en appSettings del .config del programa anfitrión, seguida de
	/// /sistema/componente.
	/// </summary>
	public class ServiceWrapper<T>
	{
		/// <summary>
		/// Canal con sesión hacia la aplicación servidora; también es un IClientChannel.
		/// </summary>
		public T Channel { get; private set; }

		/// <param name="sistema">Nombre del sistema, ejemplo BDaDatos</param>
		/// <param name="componente">Nombre del componente, ejemplo BiDatosGen</param>
		public ServiceWrapper(string sistema, string componente)
		{
			string direccion = ConfigurationManager.AppSettings["ValreviaServidores"].TrimEnd('/') + "/" + sistema + "/" + componente;
			ChannelFactory<T> fabrica = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), new EndpointAddress(direccion));
			this.Channel = fabrica.CreateChannel();
		}
	}
}
