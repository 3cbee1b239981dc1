using System;
using System.Runtime.InteropServices;
using ValreviaDiscovery;

namespace KBiHvincBD
{
	/// <summary>
	/// COM-visible facade that forwards each call to a session-based WCF channel. AutoDual exposes
	/// the class's own members to late- and early-bound COM clients alongside IKBiHvinc and
	/// Midas.IAppServer. The Guid and ProgId are how existing clients find the class, so they must
	/// stay the same.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("93473F90-CC89-415C-97A8-6BD96155BE8E")]
	[ProgId("KBiHvincBD.KBiHvinc")]
	public class KBiHvinc : IKBiHvinc, Midas.IAppServer, IDisposable
	{
		/// <summary>
		/// This text is appended to the exception type name when a timeout or communication failure
		/// is not retried. COM callers see it in place of the WCF message.
		/// </summary>
		string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
		/// <summary>
		/// The channel to the server. It is replaced on every Set_Appserver call, including the
		/// calls InicializaServer makes while reconnecting.
		/// </summary>
		ServiceReference.IKBiHvincWCF com;
		/// <summary>
		/// This is the last input passed to ProgramLogin. InicializaServer sends it again so a new
		/// session is logged in with the same data.
		/// </summary>
		private object g_data_in;
		private object g_data_out;
		private string g_Txterror;
		/// <summary>
		/// These are the last system and component names given to Set_Appserver. InicializaServer
		/// uses them to rebuild the channel after a failure.
		/// </summary>
		private string g_sistema;
		private string g_componente;

		public KBiHvinc()
		{
		}

		/// <summary>
		/// Opens a new channel with the stored names and logs in again with the stored input. The
		/// contract requires a session, so a new channel starts unauthenticated. It only works
		/// after Set_Appserver and ProgramLogin have each run once. A login result of 1 becomes a
		/// COMException carrying the server's message.
		/// </summary>
		private void InicializaServer()
		{
			Set_Appserver(g_sistema, g_componente);
			// ProgramLogin returns 0 when the channel itself fails, so a failed reconnect does not
			// throw here. It shows up in the retried call that follows.
			if (this.ProgramLogin(this.g_data_in, out this.g_data_out, out this.g_Txterror) == 1)
			{
				throw new System.Runtime.InteropServices.COMException(this.g_Txterror);
			}
		}

		/// <summary>
		/// Invoca la aplicación servidora (Valrevia_HumPer_Wcf), de manera dinámica.
		/// </summary>
		/// <remarks>Este método permite invocar la aplicación servidora, para esto requiere de dos parámetros que contienen el nombre del sistema y el nombre de componente que se esta iniciando.
		/// Ej invocar la aplicación servidora para BiDatosGen: Set_Appserver("BDaDatos", "BiDatosGen").
		/// Este método invoca al método ProgramLogin, que efectua el proceso de login del programa Bizagi.
		/// <a href="../chm/Valrevia.htm#board/platform/kBiHBaseDatos.appserver.htm" target="_top">Ver Propiedades de Aplicación Servidora</a></remarks>
		/// <param name="valueA">Nombre del sistema que invoca, ejemplo BDaDato</param>
		/// <param name="valueB">Nombre del componente que invoca, ejemplo BiDatosGen</param> 
		public void Set_Appserver(string valueA, string valueB)
		{
			this.g_sistema = valueA;
			this.g_componente = valueB;
			// Passes the names unchanged to ServiceWrapper, which supplies the channel for that
			// system and component.
			this.com = new ServiceWrapper<ServiceReference.IKBiHvincWCF>(valueA, valueB).Channel;
		}

		/// <summary>
		/// Controla el evento de la falla del canal del cliente.
		/// </summary>
		/// <remarks>Sistema desarrollado en .net</remarks>
		private void OnChannelFaulted(object sender, EventArgs e)
		{
		}


		#region IAppServer Members

		/// <summary>
		/// A communication failure leads to one reconnect and one retry. If the retry also fails,
		/// that exception leaves the catch block unconverted, because sibling catch clauses do not
		/// catch it. A timeout is reported using Message, without a retry, because the server may
		/// already have applied the delta.
		/// </summary>
		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
		{
			try
			{
				object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				// A null result is returned as DBNull so COM callers receive a Null variant rather
				// than Empty.
				return obj == null ? DBNull.Value : obj;
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);

			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				return obj == null ? DBNull.Value : obj;
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}


		/// <summary>
		/// Retries once after a communication failure or timeout. The returned object is passed
		/// through as-is, with no DBNull mapping.
		/// </summary>
		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params,ref object OwnerData)
		{
			// A null CommandText is sent as "". DBNull Params is sent as "".
			if (CommandText == null) CommandText = "";
			if (Params is DBNull) Params = "";
			object[] Params1;
			// The contract takes object[], so any scalar is wrapped in a one-element array. For
			// example, Params = 5 is sent as {5}, and DBNull is sent as {""}.
			if (Params is object[]) Params1 = (object[])Params;
			else
			{
				Params1 = new object[1];
				Params1[0] = Params;
			}
			try
			{
				object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params1, ref OwnerData);
				// Params is always set to "" on return. The array the service gives back through
				// the ref is never copied back to the caller.
				Params = "";
				return obj;
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params1, ref OwnerData);
				Params = "";
				return obj;
			}
			catch (System.TimeoutException)
			{
				InicializaServer();
				object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params1, ref OwnerData);
				Params = "";
				return obj;
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}



		}

		/// <summary>
		/// Retries only after a communication failure. A timeout is reported using Message, without
		/// reconnecting.
		/// </summary>
		public object AS_DataRequest(string ProviderName, object Data)
		{
			object[] Data_1;
			// This cast runs before the try. Any value other than DBNull or object[] therefore
			// throws InvalidCastException directly rather than a COMException.
			if (!(Data is DBNull)) Data_1 = (object[])Data;
			else
			{
				// DBNull is sent as the one-element array {""}.
				Data_1 = new object[1];
				Data_1[0] = "";
			}
			try
			{
				return com.AS_DataRequest(ProviderName, Data_1);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);

			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				return com.AS_DataRequest(ProviderName, Data_1);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}

		/// <summary>
		/// Retry policy: reconnect and retry once after a communication failure. A timeout becomes
		/// a COMException with Message.
		/// </summary>
		public object AS_GetProviderNames()
		{
			try
			{
				return com.AS_GetProviderNames();
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);

			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				return com.AS_GetProviderNames();
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}

		/// <summary>
		/// Same retry policy as AS_GetProviderNames. OwnerData round-trips through the ref
		/// parameter.
		/// </summary>
		public object AS_GetParams(string ProviderName, ref object OwnerData)
		{
			try
			{
				return com.AS_GetParams(ProviderName, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);

			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				return com.AS_GetParams(ProviderName, ref OwnerData);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}

		/// <summary>
		/// Same retry policy as AS_GetProviderNames. Row is sent as given, without array
		/// conversion.
		/// </summary>
		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
		{
			try
			{
				return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);

			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}

		/// <summary>
		/// Never reconnects or retries. Every failure, including communication failures, becomes a
		/// COMException.
		/// </summary>
		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
		{
			try
			{
				com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);

			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}

		#endregion

		#region IKBiHvinc Members

		/// <summary>
		/// Mira si el programa es valido, crea los parámetros, etc.
		/// </summary>
		/// <param name="p_data_in">Colección de parámetros de entrada a el programa, usualmente son los parámetros de el programa Bizagi (stcodpro;stcodusua;titusua;stsesid;stnompro;stparam;stpathhlp;dspathweb;dspathphp;dspathcgi;stidsession;stpathTemp).</param>
		/// <param name="p_data_out">Devuelve la colección con los parámeros según la versión y el programa.</param>
		/// <param name="p_txtError">Mensaje de error si retorna 1.</param>
		/// <returns>1 si se presento un error, cero(0) de lo contrario.</returns>
		/// <remarks>Este método es utilizado por el Bizagi NetVB.
		/// Primero chequea los parámetros que llegan a servidor, (tamaño, tipo), en el caso que todos sean errados, devuelve un mensaje de error (1). 
		/// Por otro lado, chequea que haya un registro en la tabla de Programa, basado en el código de programa. Si el programa no existe devuelve un error (1).
		/// Después verifica que el programa no haya expirado, en caso de que sea así y no sea producción devuelve error, si es producción devuelve advertencia dentro del mensaje.
		/// Verifica que el tipo de usuario que se este usando coincida con el del programa. Chequea que la licencia de programa no se exceda, si es usuario ascii siempre puede entrar al sistema. Luego verifica los datos de terminal, el tipo de terminal que se haya definido en la base de datos.
		/// Por otro lado verifica que el usuario tenga permisos al programa, listando cada módulo que se estén ejecutando y sus permisos, en el caso de los non-ascii o los otros clientes, lista los permisos a los otros clientes que se estén ejecutando.
		/// Antes de finalizar crea los datos de salida en formato Matriz, con las indicaciones antes mencionadas.
		/// Este método también crea en la tabla auxiliar para usuarios logueados al programa, el usuario actual.
		/// <a href="../chm/kHum.htm#board/metodos_bizagi_serv_webservice/m_1_1_ProgramLogin_7__7_8_object_7__out_object_7__out_string.htm" target="_top">ver detalle</a></remarks>
		public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
		{
			// The input is stored before the call so InicializaServer can replay it later, even if
			// this attempt fails.
			try
			{
				this.g_data_in = p_data_in;
				object[] p_data_out_1;
				// The input must be an object[]. Any other value ends in the general catch as a
				// COMException.
				int resultado = com.ProgramLogin((object[])p_data_in, out p_data_out_1, out p_txtError);
				p_data_out = p_data_out_1;
				return resultado;
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				// A communication failure or timeout returns 0 with p_data_out set to 0 and the
				// WCF message in p_txtError. It does not throw, and InicializaServer does not
				// treat it as a login error.
				p_data_out = 0;
				p_txtError = error.Message;
				return 0;
			}
			catch (System.TimeoutException error)
			{
				p_data_out = 0;
				p_txtError = error.Message;
				return 0;
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
		}


		/// <summary>
		/// Ejecuta métodos genéricos que no retornan valores, recibe un arreglo de parámetros, el primero siempre debe ser el método a llamar en el app.
		/// </summary>
		/// <param name="pDataIN">Nombre del método a llamar en el app seguido de la colección de parámetros que este necesite.</param>
		/// <param name="pDataOUT">Parámetros de salida que devuelve el método.</param>
		/// <returns>1 si se presentó un error</returns>
		/// <remarks>Ej. de llamado Generic("MetododelApp;param1;param2;...;paramN", out dataout).</remarks>
		public int Generic(object pDataIN, out object pDataOUT)
		{
			// DBNull is sent as {""}. Any other value must be an object[]. That cast runs before
			// the try, so a mismatch throws InvalidCastException unconverted.
			object[] pDataIN_1;
			if (pDataIN is DBNull)
			{
				pDataIN_1 = new object[1];
				pDataIN_1[0] = "";
			}
			else
			{
				pDataIN_1 = (object[])pDataIN;
			}
			// Never retried. Communication failures and timeouts both become COMExceptions
			// carrying Message.
			try
			{
				object[] pDataOUT_1;
				int generic = com.Generic(pDataIN_1, out pDataOUT_1);
				pDataOUT = pDataOUT_1;
				return generic;
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + error.Message);
			}
		}

		/// <summary>
		/// Retorna la fecha actual del servidor, en el evento de que se produzca error se genera la excepción.
		/// </summary>
		/// <returns>Fecha actual del servidor.</returns>
		public DateTime BuscarFechaServidor()
		{
			// Never retried. COMException messages here put two spaces between the type name and
			// the text.
			try
			{
				return com.BuscarFechaServidor();
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + error.Message);
			}
		}


		/// <summary>
		/// Actualiza a NULL las salidas que no están en uso. En el evento de que se genere error, este no se genera.
		/// </summary>
		/// <param name="pStCodProg">Código del programa, código de el ejecutable, ej PerDatos.</param>
		/// <remarks>Este método es útil cuando un usuario que esta usando un programa, lo cierra inesperadamente por medio del Administrador de tareas, o por un apagón, entonces el registro que tiene la información de quien lo esta usando no se borra.</remarks>
		public void ActualizarSalidas(string pStCodProg)
		{
			// Never retried. Failures become COMExceptions, so the server's tolerance of errors
			// does not extend to channel failures.
			try
			{
				com.ActualizarSalidas(pStCodProg);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + error.Message);
			}

		}

		/// <summary>
		/// Busca en la base de datos los paths de los exe de Bizagi, el path del manual, la página web entre otros. Devuelve un arreglo con estos parámetros que son necesarios para cargar Bizagi.  En el evento de que este apagado el ambiente se obtura.
		/// </summary>
		/// <param name="pArrPrograma">Arreglo con los parámetros.</param>
		/// <param name="pStParams">Parámetros del programa, busca en la tabla Programa.</param>
		/// <param name="pStTipUsua">Tipo de usuario, busca en la tabla de tipus.</param>
		/// <param name="pStCodUsua">Código de usuario, busca en la tabla de usuario.</param>
		/// <param name="pDataOUT">Devuelve la matriz con los datos ordenados.</param>
		public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
		{
			// The program array must be an object[]. A mismatch is reported as a COMException with
			// the InvalidCastException type name. Never retried.
			try
			{
				object[] pDataOUT_1;
				com.BuscarPathProgramaArreglo((object[])pArrPrograma, pStParams, pStTipUsua, pStCodUsua, out pDataOUT_1);
				pDataOUT = pDataOUT_1;
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + error.Message);
			}
		}

		/// <summary>
		/// Metodo que genera un RMT luego de finalizar proceso de remediasión de generación de informes y actualización de reporte en FTP.
		/// </summary>
		/// <param name="pDataIN">contiene:
		/// * stCodPro; varchar: N, Código del producto.
		/// * boleRMT; bit: N, TRUE para generar RMT.
		/// * inDias; int: N, Número de días expirado.
		/// * inCantUsu; int: N, Cantidad de usuarios con acceso.
		/// * inCantMod; int: N, Cantidad de uusarios procesados.
		/// * inCodFun; varchar: N, Código del usuario, si no existe en la tabla Funcionario, el valor es 0,
		/// </param>
		/// <remarks>Este método también crea o actualiza un registro en la tabla TarDatFtpKRom, a los cuales les falta enviar el RMT.</remarks>
		public int GenerarRMT(object pDataIN)
		{
			// The input must be an object[]. The service's result code is returned unchanged.
			// Never retried.
			try
			{
				return com.GenerarRMT((object[])pDataIN);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + error.Message);
			}
		}

		/// <summary>
		/// Asigna código interno y nit de la empresa
		/// </summary>
		/// <param name="pDataIN">contiene:
		/// * stCodInt; char: 2, Código interno de la empresa.
		/// * nit; char: 12, NIT empresa.
		/// </param>
		/// <remarks>Este método es usado en la generación de informes</remarks>
		public void AsignaEmpresa(object pDataIN)
		{
			// The input must be an object[]. Never retried.
			try
			{
				com.AsignaEmpresa((object[])pDataIN);
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + error.Message);
			}
		}


		/// <summary>
		/// Ejecuta una o más sentencias SQL, utilizado por el modulo Informes.
		/// </summary>
		/// <param name="pDataIN">Las sentencias sql que se necesitan ejecutar.</param>
		/// <param name="pDataOUT">Arreglo con los datos obtenidos de la consulta SQL.</param>
		/// <param name="pStError">Mensaje de error si se produce.</param>
		/// <returns>1 si se presentó un error, 2 si se aborto el proceso, 3 si el arreglo de lectura es muy pequeño y no se pueden almacenar todos los datos, 0 si no se presentó error.</returns>
		/// <remarks>Si se presentó error, falla el ejecución de la consulta, se muestra el mensaje en pStError. No se muestra una excepción.</remarks>
		public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
		{
			// The server's status code (0, 1, 2 or 3) is returned unchanged. A communication
			// failure leads to one reconnect and one retry. A timeout is reported using Message,
			// without a retry, because the server may already have run the statements.
			try
			{
				object[] pDataOUT_1;
				int resultado = com.EjecutarSQL((object[])pDataIN, out pDataOUT_1, out pStError);
				pDataOUT = pDataOUT_1;
				return resultado;
			}
			catch (System.ServiceModel.FaultException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				object[] pDataOUT_1;
				int resultado = com.EjecutarSQL((object[])pDataIN, out pDataOUT_1, out pStError);
				pDataOUT = pDataOUT_1;
				return resultado;
			}
			catch (System.TimeoutException error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + Message);
			}
			catch (System.Exception error)
			{
				throw new System.Runtime.InteropServices.COMException(error.GetType().FullName + "  " + error.Message);
			}
		}

		/// <summary>
		/// Releases the current channel. Only the channel assigned by the last Set_Appserver is
		/// released here.
		/// </summary>
		public void Dispose()
		{
			if (com != null)
			{
				// The channel comes from WCF, so it implements IClientChannel. Calling Close on a
				// faulted channel throws, so a faulted channel is aborted instead.
				if (((System.ServiceModel.IClientChannel)com).State == System.ServiceModel.CommunicationState.Faulted)
				{
					((System.ServiceModel.IClientChannel)com).Abort();
				}
				else
				{
					((System.ServiceModel.IClientChannel)com).Close();
				}
			}
		}
		
		#endregion
	}
}
