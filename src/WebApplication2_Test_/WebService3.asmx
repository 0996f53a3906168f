<%@ WebService Language="C#" CodeBehind="WebService3.asmx.cs" Class="WebApplication2_Test_.WebService3" %>
