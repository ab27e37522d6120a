// The game's scripts use the framework's core types (gtGameManager, gtVariableTable, gtEvent,
// gtEventHandler, ...) by their plain names throughout, also in files that import neither
// namespace; these two imports hold for every file of 006.
global using pellaNo;
global using pellaNo.Manager;
