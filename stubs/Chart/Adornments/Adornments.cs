// Stands in for the chart's adornments assembly (DravoTec.WinForms.Chart.Adornments), which the extensions' designer
// adds to a project's references beside the chart. Nothing in it is called, so it holds no types.
