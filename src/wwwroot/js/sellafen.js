// The till's scanner mode: focuses the first element with the given CSS class (the item grid's
// search box), so a scanned item number is typed straight into it.
window.focusElementByClass = className => document.getElementsByClassName(className)[0]?.focus();

// The report viewer page (/viewer): the tenant's database name, for the reports it asks the server for.
window.changeDbName = dbName => window.tenantDbName = dbName;
