// The program's identity, which the sources read and do not hold: TORLATIXCommon.ProgramID() takes the
// entry assembly's Guid attribute as the program's key (Program.config's program-scoped settings,
// the PROGRAM row RegisterProgram writes). Its value is this build's own.
[assembly: System.Runtime.InteropServices.Guid("37d9e533-428a-414d-85db-c5330db25840")]
