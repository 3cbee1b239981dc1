/*
 * Tests each KBiHvinc member over WCF against ServidorKBiHvinc, which the ServidorPrueba class
 * fixture hosts in this same process, so a test can check the server's static dictionaries
 * directly after a call. Each test takes a client from Crear or Conectar, calls one member inside
 * using, and checks the result or the server state. The server's Proveedores, Salidas and
 * RMTPendientes live as long as the process and are shared by every test, so each test uses its
 * own provider or program name. Reiniciar drops every open session, which is how the reconnection
 * and dropped-connection cases are produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Servidor;
using Xunit;

namespace KBiHvincBD.Tests
{
	/// <summary>
	/// Cada prueba usa KBiHvinc como un programa cliente: Set_Appserver, ProgramLogin y la llamada, contra el servidor sustituto.
	/// </summary>
	public class KBiHvincTests : IClassFixture<ServidorPrueba>
	{
		/// <summary>
		/// The tests expect this text right after the exception's type name in the COMException
		/// message, sometimes with two spaces between them and sometimes with none.
		/// </summary>
		const string Inactividad = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
		readonly ServidorPrueba servidor;

		public KBiHvincTests(ServidorPrueba servidor)
		{
			this.servidor = servidor;
		}

		/// <summary>
		/// El listener net.tcp de Mono espera la siguiente conexión 100 ms después de abrir la última sesión, y
		/// nunca atiende una conexión que llega justo cuando empieza a esperar: la pausa las separa.
		/// </summary>
		static KBiHvinc Crear()
		{
			// 200 ms is twice the 100 ms delay described above, so this connection starts after
			// the listener is already waiting.
			Thread.Sleep(200);
			KBiHvinc kbihvinc = new KBiHvinc();
			kbihvinc.Set_Appserver(ServidorPrueba.Sistema, ServidorPrueba.Componente);
			return kbihvinc;
		}

		static KBiHvinc Conectar(string programa = "PerDatos")
		{
			KBiHvinc kbihvinc = Crear();
			object datos;
			string error;
			// Asserting here makes a failed login fail the test at once, rather than later with
			// the server's "no ha hecho login" fault.
			Assert.Equal(0, kbihvinc.ProgramLogin(new object[] { programa, "admin" }, out datos, out error));
			return kbihvinc;
		}

		/// <summary>Lo que el servidor sustituto imprime mientras corre la acción.</summary>
		static string Impreso(Action accion)
		{
			TextWriter consola = Console.Out;
			StringWriter impreso = new StringWriter();
			// The server writes to the same process-wide Console, so its lines land in this
			// StringWriter.
			Console.SetOut(impreso);
			try { accion(); }
			finally { Console.SetOut(consola); }
			return impreso.ToString();
		}

		[Fact]
		public void ConectaYHaceLogin()
		{
			object datos;
			string error;
			using (KBiHvinc kbihvinc = Crear())
				Assert.Equal(0, kbihvinc.ProgramLogin(new object[] { "PerDatos", "admin" }, out datos, out error));
			// The server's ProgramLogin sets pDataOUT to pDataIN, so the input array comes back
			// unchanged.
			Assert.Equal(new object[] { "PerDatos", "admin" }, datos);
			Assert.Equal("", error);
		}

		[Fact]
		public void AS_GetRecords()
		{
			// Count -1 becomes int.MaxValue on the server, so both packets are taken: their bytes
			// joined give {1,2,3}, and RecsOut counts packets, giving 2.
			ServidorKBiHvinc.Proveedores["Registros"] = new List<byte[]> { new byte[] { 1, 2 }, new byte[] { 3 } };
			object parametros = new object[] { "a" }, dueño = "";
			int registros;
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal(new byte[] { 1, 2, 3 }, kbihvinc.AS_GetRecords("Registros", -1, out registros, 0, null, ref parametros, ref dueño));
			Assert.Equal(2, registros);
		}

		[Fact]
		public void AS_ApplyUpdates()
		{
			object dueño = "";
			int errores;
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal(DBNull.Value, kbihvinc.AS_ApplyUpdates("Cambios", new byte[] { 9 }, 0, out errores, ref dueño));
			Assert.Equal(0, errores);
			Assert.Equal(new byte[] { 9 }, ServidorKBiHvinc.Proveedores["Cambios"][0]);
		}

		[Fact]
		public void AS_GetProviderNames()
		{
			// The server joins every provider name, including those added by other tests, so the
			// check is Contains rather than Equal.
			ServidorKBiHvinc.Proveedores["Nombres"] = new List<byte[]>();
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Contains("Nombres", ((string)kbihvinc.AS_GetProviderNames()).Split(';'));
		}

		[Fact]
		public void AS_GetParams()
		{
			object dueño = "dueño";
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal("dueño", kbihvinc.AS_GetParams("Parametros", ref dueño));
		}

		[Fact]
		public void AS_DataRequest()
		{
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal("a;b", kbihvinc.AS_DataRequest("Datos", new object[] { "a", "b" }));
		}

		[Fact]
		public void AS_RowRequest()
		{
			object dueño = "";
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal(new byte[] { 7 }, kbihvinc.AS_RowRequest("Filas", new byte[] { 7 }, 1, ref dueño));
		}

		[Fact]
		public void AS_Execute()
		{
			object parametros = "", dueño = "";
			using (KBiHvinc kbihvinc = Conectar())
				kbihvinc.AS_Execute("Comandos", "delete x", ref parametros, ref dueño);
			// The server sets OwnerData to CommandText, and that ref value must reach the caller.
			Assert.Equal("delete x", dueño);
		}

		[Fact]
		public void Generic()
		{
			object datos;
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal(0, kbihvinc.Generic(new object[] { "Metodo", 1, "x" }, out datos));
			// Item 0, "Metodo", is dropped, and 0 is returned because it is not empty.
			Assert.Equal(new object[] { 1, "x" }, datos);
		}

		[Fact]
		public void BuscarFechaServidor()
		{
			using (KBiHvinc kbihvinc = Conectar())
				Assert.InRange(kbihvinc.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
		}

		[Fact]
		public void ActualizarSalidas()
		{
			using (KBiHvinc kbihvinc = Conectar("Salidas"))
			{
				// "Salidas" is used by no other test, so one login gives a count of 1.
				Assert.Equal(1, ServidorKBiHvinc.Salidas["Salidas"]);
				kbihvinc.ActualizarSalidas("Salidas");
			}
			// ActualizarSalidas removes the program's entry instead of setting it to zero.
			Assert.False(ServidorKBiHvinc.Salidas.ContainsKey("Salidas"));
		}

		[Fact]
		public void BuscarPathProgramaArreglo()
		{
			object datos;
			using (KBiHvinc kbihvinc = Conectar())
				kbihvinc.BuscarPathProgramaArreglo(new object[] { "PerDatos" }, "params", "tipo", "usuario", out datos);
			// The server appends params, user type and user code after the items of pArrPrograma,
			// in that order.
			Assert.Equal(new object[] { "PerDatos", "params", "tipo", "usuario" }, datos);
		}

		[Fact]
		public void GenerarRMT()
		{
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal(0, kbihvinc.GenerarRMT(new object[] { "Producto", true, 3, 10, 2, "0" }));
			Assert.Contains("Producto", ServidorKBiHvinc.RMTPendientes);
		}

		[Fact]
		public void AsignaEmpresa()
		{
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Contains("Empresa 01;900123456", Impreso(() => kbihvinc.AsignaEmpresa(new object[] { "01", "900123456" })));
		}

		[Fact]
		public void EjecutarSQL()
		{
			object filas;
			string error;
			using (KBiHvinc kbihvinc = Conectar())
				Assert.Equal(0, kbihvinc.EjecutarSQL(new object[] { "select 1", "select 2" }, out filas, out error));
			// The server echoes each statement as its own one-item row.
			Assert.Equal(new object[] { new object[] { "select 1" }, new object[] { "select 2" } }, filas);
		}

		[Fact]
		public void ReconectaHaceLoginYRepite()
		{
			ServidorKBiHvinc.Proveedores["Reconexion"] = new List<byte[]> { new byte[] { 5 } };
			object parametros = "", dueño = "";
			int registros;
			using (KBiHvinc kbihvinc = Conectar("Reconexion"))
			{
				// This drops the session the client holds, so the next call runs into the closed
				// channel.
				servidor.Reiniciar();
				Assert.Equal(new byte[] { 5 }, kbihvinc.AS_GetRecords("Reconexion", -1, out registros, 0, "", ref parametros, ref dueño));
			}
			// El segundo login, con los mismos datos, lo hizo InicializaServer.
			Assert.Equal(2, ServidorKBiHvinc.Salidas["Reconexion"]);
		}

		[Fact]
		public void DisposeCierraElCanal()
		{
			KBiHvinc kbihvinc = Conectar();
			kbihvinc.Dispose();
			// The test expects the exception type name inside the COMException message after
			// Dispose.
			Assert.Contains("System.ObjectDisposedException", Assert.Throws<COMException>(() => kbihvinc.BuscarFechaServidor()).Message);
		}

		[Fact]
		public void LoginRechazadoDevuelveUnoConElMensajeDelServidor()
		{
			object datos;
			string error;
			using (KBiHvinc kbihvinc = Crear())
				Assert.Equal(1, kbihvinc.ProgramLogin(new object[] { "", "admin" }, out datos, out error));
			// The server's error text is passed to the caller unchanged.
			Assert.Equal("Falta el código de programa o el usuario", error);
		}

		[Fact]
		public void FallasSeVuelvenCOMException()
		{
			// Sin login, el servidor responde con una falla: su mensaje llega en la COMException.
			using (KBiHvinc kbihvinc = Crear())
				Assert.Equal("La sesión no ha hecho login: llame primero a ProgramLogin", Assert.Throws<COMException>(() => kbihvinc.BuscarFechaServidor()).Message);
			// Una entrada que no es un arreglo lleva el tipo de la excepción.
			using (KBiHvinc kbihvinc = Conectar())
				Assert.StartsWith("System.InvalidCastException  ", Assert.Throws<COMException>(() => kbihvinc.GenerarRMT("Producto")).Message);
		}

		[Fact]
		public void ConversionesDeArgumentos()
		{
			object datos, parametros = 5, dueño = "";
			int registros;
			using (KBiHvinc kbihvinc = Conectar())
			{
				// DBNull se envía como {""}.
				Assert.Equal("", kbihvinc.AS_DataRequest("Datos", DBNull.Value));
				// Item 0 arrives as "", so the server's Generic returns 1.
				Assert.Equal(1, kbihvinc.Generic(DBNull.Value, out datos));
				// Un Params escalar se envía en un arreglo de un elemento, y vuelve como "".
				Assert.Contains("Params={5}", Impreso(() => kbihvinc.AS_GetRecords("Conversiones", -1, out registros, 0, "", ref parametros, ref dueño)));
			}
			Assert.Equal("", parametros);
		}

		[Fact]
		public void ConexionCaida()
		{
			// Un miembro que nunca repite da una COMException con el texto de inactividad.
			KBiHvinc kbihvinc = Conectar();
			servidor.Reiniciar();
			object datos;
			// Here the type name runs straight into the inactivity text with no space.
			Assert.Equal("System.TimeoutException" + Inactividad, Assert.Throws<COMException>(() => kbihvinc.Generic(new object[] { "Metodo" }, out datos)).Message);
			// ProgramLogin devuelve 0 con el mensaje del canal.
			kbihvinc = Conectar();
			servidor.Reiniciar();
			string error;
			Assert.Equal(0, kbihvinc.ProgramLogin(new object[] { "PerDatos", "admin" }, out datos, out error));
			// On a dropped connection, datos is expected to be 0 rather than an array.
			Assert.Equal(0, datos);
			Assert.NotEmpty(error);
			// AS_ApplyUpdates y EjecutarSQL no repiten tras un tiempo agotado: el servidor pudo haberlos aplicado ya.
			kbihvinc = Conectar();
			servidor.Reiniciar();
			object parametros = "", dueño = "";
			int registros;
			Assert.Equal("System.TimeoutException" + Inactividad, Assert.Throws<COMException>(() => kbihvinc.AS_ApplyUpdates("Repetidos", new byte[] { 8 }, 0, out registros, ref dueño)).Message);
			// The key is missing, so no call to AS_ApplyUpdates stored Delta on the restarted
			// server.
			Assert.False(ServidorKBiHvinc.Proveedores.ContainsKey("Repetidos"));
			kbihvinc = Conectar();
			servidor.Reiniciar();
			object filas;
			// Unlike the AS_ApplyUpdates case, this message has two spaces between the type name
			// and the text.
			Assert.Equal("System.TimeoutException  " + Inactividad, Assert.Throws<COMException>(() => kbihvinc.EjecutarSQL(new object[] { "insert x" }, out filas, out error)).Message);
			// Si el nuevo login es rechazado, InicializaServer da una COMException con el mensaje del servidor.
			kbihvinc = Conectar();
			// The rejected login data, an empty program code, is what the reconnection reuses, so
			// its login fails.
			kbihvinc.ProgramLogin(new object[] { "", "admin" }, out datos, out error);
			servidor.Reiniciar();
			Assert.Equal("Falta el código de programa o el usuario", Assert.Throws<COMException>(() => kbihvinc.AS_GetRecords("Registros", -1, out registros, 0, "", ref parametros, ref dueño)).Message);
			// This client is not in a using block, so it is disposed explicitly.
			kbihvinc.Dispose();
		}
	}
}
