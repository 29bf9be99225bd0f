// Stand-in for the Messenger event system (outside code, not served by any registry): its listener
// table, and Cleanup, the one member that the game calls.
using System;
using System.Collections.Generic;

public static class Messenger {
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate> ();

	public static void Cleanup () {
		eventTable.Clear ();
	}
}
