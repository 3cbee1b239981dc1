// Stand-in for the system's server application: a console host for ServidorKBiHvinc, not the real server.
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using KBiHvincBD.ServiceReference;

namespace Servidor
{
	public static class Program
	{
		/// <summary>
		/// La dirección base ValreviaServidores del .config, seguida de /sistema/componente, como en ServiceWrapper.
		/// </summary>
		public static string Direccion(string sistema, string componente)
		{
			return ConfigurationManager.AppSettings["ValreviaServidores"].TrimEnd('/') + "/" + sistema + "/" + componente;
		}

		/// <summary>
		/// Abre el servicio en la dirección dada, con el mismo binding que usa ValreviaDiscovery.ServiceWrapper.
		/// </summary>
		public static ServiceHost Abrir(string direccion)
		{
			ServiceHost host = new ServiceHost(typeof(ServidorKBiHvinc));
			host.AddServiceEndpoint(typeof(IKBiHvincWCF), new NetTcpBinding(SecurityMode.None), direccion);
			host.Open();
			return host;
		}

		/// <param name="args">Nombre del sistema y nombre del componente, ejemplo BDaDatos BiDatosGen</param>
		static void Main(string[] args)
		{
			string direccion = Direccion(args[0], args[1]);
			Abrir(direccion);
			Console.WriteLine("Servidor escuchando en " + direccion);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
