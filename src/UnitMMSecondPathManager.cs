/*
 * Holds a flat list of UnitMMInfoList entries, created empty on construction.
 */
using System.Collections.Generic;

public class UnitMMSecondPathManager
{
    public List<UnitMMInfoList> managerList;

    public UnitMMSecondPathManager()
    {
        this.managerList = new List<UnitMMInfoList>();
    }
}
