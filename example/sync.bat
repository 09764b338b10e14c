@echo off
rem Sample custom action: the example lists it and prints its path with each server.
echo sync %*
