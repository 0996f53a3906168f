<%@ WebService Language="C#" CodeBehind="WebService2.asmx.cs" Class="WebApplication2_Test_.WebService1" %>
