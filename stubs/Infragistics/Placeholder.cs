// Stand-in for the Infragistics Windows Forms controls, which no registry serves.
namespace Infragistics.Win { }
