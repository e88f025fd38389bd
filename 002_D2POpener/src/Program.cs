/*
 * Starts AbLauncher.exe with Data2Pocket as its working directory, then exits without waiting.
 */
using System.Diagnostics;

namespace D2POpener {
	class Program {
		static void Main ( string[] args ) {
			Process.Start ( new ProcessStartInfo() {
				WorkingDirectory = "Data2Pocket" , //设置工作目录  
				FileName = "AbLauncher.exe"
			} );
		}
	}
}
