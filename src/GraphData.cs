/*
 * Holds a growth curve read from a plist, with its base value and per-level rate wrapped in a
 * GraphParameter.
 */
using PelbeLor.Library.Data;

public class GraphData
{
    public GraphParameter parameter;

    public static GraphData LoadFromPlist(PList plist)
    {
        return new GraphData
        {
            parameter = new GraphParameter { baseValue = (float)plist["baseValue"], rate = (float)plist["rate"] }
        };
    }
}
