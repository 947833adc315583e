// The UI uses the server's wire classes of this namespace by name, without a using line.
global using DrateLio.Protocol;
