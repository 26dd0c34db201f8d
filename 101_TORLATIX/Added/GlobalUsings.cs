// Types the files name without importing their namespace: each stands once, in the namespace given here.
global using clsBMP = TORLATIX.Tech.clsBMP;
global using cCandidate = TORLATIX.ScanEx.Base.CS.cCandidate;
global using sIB01Chunk = TORLATIX.Tech.Multimedia.ScanExplorer.sIB01Chunk;
global using clsMath = TORLATIX.Core.clsMath;
global using clsVertexBufferGL = TORLATIX.ScanEx.Base.clsVertexBufferGL;
global using GraphState = Elecard.GraphState;
global using clsElecardPlayer = TORLATIX.ScanEx.clsElecardPlayer;
global using clsSS = ESM.clsSS;
global using clsFV = ESM.clsFV;
global using clsIPF = TORLATIX.ScanEx.Base.CS.clsIPF;
global using clsAVI = TORLATIX.ScanEx.Base.clsAVI;
