/*
 * Holders for analysis results: a per-robot record with no members, and a result with red and blue
 * robot lists.
 */
using System.Collections.Generic;
using RMNetwork;
using RMProto;
public class OBAnalysisData_Robot
{
     public OBAnalysisData_Robot()
    {
     }
}
public class OBAnalysisResult
{
      public List<OBAnalysisData_Robot> redList;
      public List<OBAnalysisData_Robot> blueList;
      public OBAnalysisResult()
    {
    } 
}
