using System.Text.Json;
using System.Numerics;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    //<jobPosition fromNodeRef="f4775740-d5bf-41ed-80f0-854fe5acbdc5" 
    //toNodeRef="5942f293-4b8f-47e1-90ad-cce45298aad2" 
    //distFromNodeInM="0.18" distToNodeInM="0" inspectionType="SE" 
    //sectionRef="92476959-8c14-4c1e-8af5-d8959c15f4c3" />
    public class WCJobPosition : MQJobPosition
    {
    }

    //<secStat sectionRef="92476959-8c14-4c1e-8af5-d8959c15f4c3">
    //<totallengthInM>2.87</totallengthInM>
    //<effectiveLengthInM>2.87</effectiveLengthInM>
    //<plannedLengthInM>2.87</plannedLengthInM>
    //<shortPirLengthInM>2.87</shortPirLengthInM>
    //<vzMinCodeLength>0</vzMinCodeLength>
    //<otherCodeLength>0</otherCodeLength>
    //<varianceCount>1</varianceCount>
    //<zusatzRohr>Ja</zusatzRohr>
    //<note>
    //<distInMeterFromNodeFrom>0</distInMeterFromNodeFrom>
    //<distInMeterFromNodeTo>-2.87</distInMeterFromNodeTo>
    //<distInMeterFromNodeToReal>&lt;-2.87m</distInMeterFromNodeToReal>
    //<start>nicht bekannt</start>
    //<ende>nicht bekannt</ende>
    //</note>
    //</secStat>
    public class WCSecStat : MQSecStat
    {

    }



    /// <summary>Project records.
    /// 
    /// </summary>
    public class WCProject : MQProject
    {

    }
}
