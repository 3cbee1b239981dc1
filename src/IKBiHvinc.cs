using System;
using System.Runtime.InteropServices;
using Midas;

namespace KBiHvincBD
{
	/// <summary>
	/// COM interface for the members beyond Midas.IAppServer. Its Guid and the order and signatures
	/// of its members are the COM contract, so changing them breaks clients that were compiled
	/// against it. Parameters are typed object so COM variants can pass through. The implementing
	/// class converts them to the object[] that the WCF contract expects. Set_Appserver must run
	/// before any other member, because every member calls through the channel it creates. Only
	/// calling Set_Appserver does not log in: ProgramLogin has to be called next. Its input is kept
	/// so that after a dropped connection the class can open a new session and log in again. The
	/// return codes described in these comments come from the server and pass through unchanged.
	/// Channel failures are reported either as COMExceptions or, for ProgramLogin, as a 0 result
	/// with the message in p_txtError.
	/// </summary>
	[ComVisible(true)]
	[Guid("47ECF2C7-892A-4A0A-8CAB-94B9FB7EAA36")]
	public interface IKBiHvinc
	{

		/// <summary>
		/// Invoca la aplicación servidora, de manera dinámica.
		/// </summary>
		/// <remarks>Este método permite invocar la aplicación servidora, para esto requiere de dos parámetros que contienen el nombre del sistema y el nombre de componente que se esta iniciando.
		/// Ej invocar la aplicación servidora para BiDatosGen: Set_Appserver("BDaDatos", "BiDatosGen").
		/// Este método invoca al método ProgramLogin, que efectua el proceso de login del programa Bizagi.
		/// <a href="../chm/Valrevia.htm#board/platform/kBiHBaseDatos.appserver.htm" target="_top">Ver Propiedades de Aplicación Servidora</a></remarks>
		/// <param name="valueA">Nombre del sistema que invoca, ejemplo BDaDato</param>
		/// <param name="valueB">Nombre del componente que invoca, ejemplo BiDatosGen</param> 
		void Set_Appserver(string valueA, string valueB);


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
		int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);


		/// <summary>
		/// Ejecuta métodos genéricos que no retornan valores, recibe un arreglo de parámetros, el primero siempre debe ser el método a llamar en el app.
		/// </summary>
		/// <param name="pDataIN">Nombre del método a llamar en el app seguido de la colección de parámetros que este necesite.</param>
		/// <param name="pDataOUT">Parámetros de salida que devuelve el método.</param>
		/// <returns>1 si se presentó un error</returns>
		/// <remarks>Ej. de llamado Generic("MetododelApp;param1;param2;...;paramN", out dataout).</remarks>
		int Generic(object pDataIN, out object pDataOUT);

		/// <summary>
		/// Retorna la fecha actual del servidor, en el evento de que se produzca error se genera la excepción.
		/// </summary>
		/// <returns>Fecha actual del servidor.</returns>
		DateTime BuscarFechaServidor();

		/// <summary>
		/// Actualiza a NULL las salidas que no están en uso. En el evento de que se genere error, este no se genera.
		/// </summary>
		/// <param name="pStCodProg">Código del programa, código de el ejecutable, ej PerDatos.</param>
		/// <remarks>Este método es útil cuando un usuario que esta usando un programa, lo cierra inesperadamente por medio del Administrador de tareas, o por un apagón, entonces el registro que tiene la información de quien lo esta usando no se borra.</remarks>
		void ActualizarSalidas(string pStCodProg);

		/// <summary>
		/// Busca en la base de datos los paths de los exe de Bizagi, el path del manual, la página web entre otros. Devuelve un arreglo con estos parámetros que son necesarios para cargar Bizagi.  En el evento de que este apagado el ambiente se obtura.
		/// </summary>
		/// <param name="pArrPrograma">Arreglo con los parámetros.</param>
		/// <param name="pStParams">Parámetros del programa, busca en la tabla Programa.</param>
		/// <param name="pStTipUsua">Tipo de usuario, busca en la tabla de tipus.</param>
		/// <param name="pStCodUsua">Código de usuario, busca en la tabla de usuario.</param>
		/// <param name="pDataOUT">Devuelve la matriz con los datos ordenados.</param>
		void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);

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
		int GenerarRMT(object pDataIN);

		/// <summary>
		/// Asigna código interno y nit de la empresa
		/// </summary>
		/// <param name="pDataIN">contiene:
		/// * stCodInt; char: 2, Código interno de la empresa.
		/// * nit; char: 12, NIT empresa.
		/// </param>
		/// <remarks>Este método es usado en la generación de informes</remarks>
		void AsignaEmpresa(object pDataIN);

		/// <summary>
		/// Ejecuta una o más sentencias SQL, utilizado por el modulo Informes.
		/// </summary>
		/// <param name="pDataIN">Las sentencias sql que se necesitan ejecutar.</param>
		/// <param name="pDataOUT">Arreglo con los datos obtenidos de la consulta SQL.</param>
		/// <param name="pStError">Mensaje de error si se produce.</param>
		/// <returns>1 si se presentó un error, 2 si se aborto el proceso, 3 si el arreglo de lectura es muy pequeño y no se pueden almacenar todos los datos, 0 si no se presentó error.</returns>
		/// <remarks>Si se presentó error, falla el ejecución de la consulta, se muestra el mensaje en pStError. No se muestra una excepción.</remarks>
		int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);

	}
}
