// Stand-in for NGUI's BetterList<T> (NGUI is not served by a registry): a growable list; the client calls Add, Clear and foreach.
using System.Collections.Generic;

public class BetterList<T> : List<T>
{
}
