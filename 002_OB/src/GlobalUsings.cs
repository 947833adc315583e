// The files use these namespaces' types without their using lines.
global using DrateLio.Protocol;
global using SelvaVel;
global using selvavel.network;
