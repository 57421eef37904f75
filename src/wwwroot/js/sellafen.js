// The till's scanner mode: focuses the first element with the given CSS class (the item grid's
// search box), so a scanned item number is typed straight into it.
window.focusElementByClass = className => document.getElementsByClassName(className)[0]?.focus();

// The cash tab: focuses the element with the given id (the received amount), so the amount can be
// typed at once.
window.focusElement = id => document.getElementById(id)?.focus();

// The report viewer page (/viewer): the tenant's database name, for the reports it asks the server for.
window.changeDbName = dbName => window.tenantDbName = dbName;
