using System;
using KBiHvincBD;

namespace Ejemplo
{
	/// <summary>
	/// La parte del programa cliente: sin COM, crea KBiHvinc directamente en lugar de por su ProgId.
	/// </summary>
	static class Program
	{
		/// <param name="args">sistema componente programa usuario [sentencia SQL ...]</param>
		static void Main(string[] args)
		{
			using (KBiHvinc kbihvinc = new KBiHvinc())
			{
				kbihvinc.Set_Appserver(args[0], args[1]);
				object datos;
				string error;
				int login = kbihvinc.ProgramLogin(new object[] { args[2], args[3] }, out datos, out error);
				if (login == 1 || !(datos is object[]))
				{
					Console.WriteLine("ProgramLogin: " + login + " " + error);
					return;
				}
				Console.WriteLine("ProgramLogin: 0 " + string.Join(";", (object[])datos));
				Console.WriteLine("Fecha del servidor: " + kbihvinc.BuscarFechaServidor());
				object[] sentencias = new object[args.Length - 4];
				Array.Copy(args, 4, sentencias, 0, sentencias.Length);
				object filas;
				int resultado = kbihvinc.EjecutarSQL(sentencias, out filas, out error);
				Console.WriteLine("EjecutarSQL: " + resultado + " " + error);
				foreach (object[] fila in (object[])filas) Console.WriteLine(string.Join(";", fila));
			}
		}
	}
}
