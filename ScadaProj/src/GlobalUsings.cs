// The program is built from three parts that name each other's classes without a using line.
global using ScadaProj;
global using ClassTestApp;
global using ControlLibrary;
