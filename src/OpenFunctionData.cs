/*
 * Holds a public OpenIDs list; the Init, Dispose and Free overrides are empty, so nothing here
 * creates or clears it.
 */
using System.Collections.Generic;
using Game;

public class OpenFunctionData : Util.BaseManager<OpenFunctionData>
{
    public List<int> OpenIDs;

    public override void Init()
    {
        
    }

    public override void Dispose()
    {
       
    }

    public override void Free()
    {
       
    }


}
