// Stand-in for the system's server application behind ServiceReference.IKBiHvincWCF. It is not the real
// server: it answers each operation from what it is sent, in memory, with no database and no licence,
// expiry or permission logic, and prints a line for each call it serves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using KBiHvincBD.ServiceReference;

namespace Servidor
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
	public class ServidorKBiHvinc : IKBiHvincWCF
	{
		/// <summary>Proveedores Midas: nombre y sus paquetes de datos. Compartidos por todas las sesiones.</summary>
		public static readonly Dictionary<string, List<byte[]>> Proveedores = new Dictionary<string, List<byte[]>>();
		/// <summary>Salidas abiertas por código de programa.</summary>
		public static readonly Dictionary<string, int> Salidas = new Dictionary<string, int>();
		/// <summary>Códigos de producto con un RMT pendiente.</summary>
		public static readonly HashSet<string> RMTPendientes = new HashSet<string>();
		static readonly object bloqueo = new object();

		bool logueado;
		object[] empresa;

		/// <summary>
		/// Imprime la llamada. Una sesión nueva no ha hecho login, y recibe una falla en toda operación menos ProgramLogin.
		/// </summary>
		void Servir(string llamada)
		{
			Console.WriteLine(llamada);
			if (!logueado) throw new FaultException("La sesión no ha hecho login: llame primero a ProgramLogin");
		}

		static List<byte[]> Paquetes(string ProviderName)
		{
			List<byte[]> paquetes;
			if (!Proveedores.TryGetValue(ProviderName, out paquetes)) Proveedores[ProviderName] = paquetes = new List<byte[]>();
			return paquetes;
		}

		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
		{
			Servir("AS_ApplyUpdates " + ProviderName);
			lock (bloqueo) Paquetes(ProviderName).Add((byte[])Delta);
			ErrorCount = 0;
			return null;
		}

		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
		{
			Servir("AS_GetRecords " + ProviderName + " Params={" + string.Join(",", Params) + "}");
			lock (bloqueo)
			{
				byte[][] paquetes = Paquetes(ProviderName).Take(Count == -1 ? int.MaxValue : Count).ToArray();
				RecsOut = paquetes.Length;
				return paquetes.SelectMany(p => p).ToArray();
			}
		}

		public object AS_DataRequest(string ProviderName, object[] Data)
		{
			Servir("AS_DataRequest " + ProviderName);
			return string.Join(";", Data);
		}

		public object AS_GetProviderNames()
		{
			Servir("AS_GetProviderNames");
			lock (bloqueo) return string.Join(";", Proveedores.Keys);
		}

		public object AS_GetParams(string ProviderName, ref object OwnerData)
		{
			Servir("AS_GetParams " + ProviderName);
			return OwnerData;
		}

		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
		{
			Servir("AS_RowRequest " + ProviderName);
			return Row;
		}

		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
		{
			Servir("AS_Execute " + ProviderName);
			OwnerData = CommandText;
		}

		/// <summary>Item 0: código de programa; item 1: usuario.</summary>
		public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
		{
			Console.WriteLine("ProgramLogin " + string.Join(";", pDataIN));
			pDataOUT = pDataIN;
			if (pDataIN.Length < 2 || string.IsNullOrEmpty(Convert.ToString(pDataIN[0])) || string.IsNullOrEmpty(Convert.ToString(pDataIN[1])))
			{
				pStError = "Falta el código de programa o el usuario";
				return 1;
			}
			string programa = Convert.ToString(pDataIN[0]);
			lock (bloqueo) Salidas[programa] = (Salidas.ContainsKey(programa) ? Salidas[programa] : 0) + 1;
			logueado = true;
			pStError = "";
			return 0;
		}

		/// <summary>Item 0: nombre del método; el resto, sus parámetros.</summary>
		public int Generic(object[] pDataIN, out object[] pDataOUT)
		{
			Servir("Generic " + pDataIN[0]);
			pDataOUT = pDataIN.Skip(1).ToArray();
			return string.IsNullOrEmpty(Convert.ToString(pDataIN[0])) ? 1 : 0;
		}

		public DateTime BuscarFechaServidor()
		{
			Servir("BuscarFechaServidor");
			return DateTime.Now;
		}

		public void ActualizarSalidas(string pStCodProg)
		{
			Servir("ActualizarSalidas " + pStCodProg);
			int salidas;
			lock (bloqueo)
			{
				Salidas.TryGetValue(pStCodProg, out salidas);
				Salidas.Remove(pStCodProg);
			}
			Console.WriteLine(salidas + " salidas actualizadas de " + pStCodProg);
		}

		public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
		{
			Servir("BuscarPathProgramaArreglo");
			pDataOUT = pArrPrograma.Concat(new object[] { pStParams, pStTipUsua, pStCodUsua }).ToArray();
		}

		/// <summary>stCodPro, boleRMT, inDias, inCantUsu, inCantMod, inCodFun.</summary>
		public int GenerarRMT(object[] pDataIN)
		{
			Servir("GenerarRMT");
			if (pDataIN.Length != 6) return 1;
			lock (bloqueo) RMTPendientes.Add(Convert.ToString(pDataIN[0]));
			return 0;
		}

		/// <summary>stCodInt y nit de la empresa.</summary>
		public void AsignaEmpresa(object[] pDataIN)
		{
			Servir("AsignaEmpresa");
			empresa = new object[] { pDataIN[0], pDataIN[1] };
			Console.WriteLine("Empresa " + string.Join(";", empresa));
		}

		public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
		{
			Servir("EjecutarSQL");
			if (pDataIN.Any(sentencia => string.IsNullOrWhiteSpace(Convert.ToString(sentencia))))
			{
				pDataOUT = new object[0];
				pStError = "Sentencia SQL vacía";
				return 1;
			}
			pDataOUT = pDataIN.Select(sentencia => (object)new object[] { sentencia }).ToArray();
			pStError = "";
			return 0;
		}
	}
}
