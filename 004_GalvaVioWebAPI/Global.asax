<%@ Application Language="C#" Inherits="GalvaVio.WebAPI.WebApiApplication" %>
