/*
 * Contract for commands that share values by name: add a link with in, out and auto-lock options,
 * remove a link by shared name, and read or apply the shared value.
 */
using System;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands;

public interface ISharingCommand
{
	Guid CommandID { get; }

	bool AddSharingLink(SharedValue a_SharedValue, bool a_bShareDataIn, bool a_bShareDataOut, bool a_bShareDataAutoLock);

	bool RemoveSharingLink(string a_strSharedName);

	string GetSharedValue();

	bool SetFromSharedValue(EngineNavigation a_Navigation, SharedValue a_SharedValue);
}
