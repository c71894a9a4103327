<%@ Page Language="C#" AutoEventWireup="true" Inherits="GalvaVio.WebAPI.About" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>About - Galvavio API</title>
</head>
<body>
    <h1>Galvavio API</h1>
    <p>Warehouse management service for handhelds and the back office: stock, sales and purchase
        orders, picking and despatch, lots and serials, bins and pallets.</p>
    <p>The operations are listed at <a href="swagger/ui/index">swagger/ui/index</a>. Every call but
        api/ping needs the apiKey header.</p>
</body>
</html>
