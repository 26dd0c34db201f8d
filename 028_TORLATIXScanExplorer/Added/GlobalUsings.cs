// Types the files name without importing their namespace: each stands once, in the namespace given here.
global using clsIPF = TORLATIX.ScanEx.Base.CS.clsIPF;
global using clsAVI = TORLATIX.ScanEx.Base.clsAVI;
global using clsUnfolder = TORLATIX.ScanEx.Base.clsUnfolder;
global using clsElecardPlayer = TORLATIX.ScanEx.clsElecardPlayer;
global using clsFV = ESM.clsFV;
global using clsSS = ESM.clsSS;
global using clsBMP = TORLATIX.Tech.clsBMP;
