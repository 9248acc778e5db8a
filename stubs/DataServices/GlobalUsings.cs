// Namespaces every stand-in file of the OData server library sees.
global using System;
global using System.Collections;
global using System.Collections.Generic;
global using System.Linq;
global using Microsoft.Data.OData;
global using System.Data.Services;
global using System.Data.Services.Providers;
