using System;
using System.ServiceModel;

namespace KBiHvincBD.Tests
{
	/// <summary>
	/// Abre el servidor sustituto en la dirección del App.config de las pruebas, seguida de /Pruebas/KBiHvinc.
	/// </summary>
	public class ServidorPrueba : IDisposable
	{
		public const string Sistema = "Pruebas", Componente = "KBiHvinc";
		readonly string direccion = Servidor.Program.Direccion(Sistema, Componente);
		ServiceHost host;

		public ServidorPrueba()
		{
			host = Servidor.Program.Abrir(direccion);
		}

		/// <summary>Cierra el servidor y lo abre de nuevo: las sesiones abiertas se pierden.</summary>
		public void Reiniciar()
		{
			host.Close();
			host = Servidor.Program.Abrir(direccion);
		}

		public void Dispose()
		{
			host.Close();
		}
	}
}
