<?xml version="1.0"?>
<!-- Stand-in for the phone's XAML markup compiler: writes a view's generated part, a field for each x:Name and InitializeComponent. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text"/>
  <xsl:param name="uri"/>
  <xsl:template match="/*">
    <xsl:text>using System;&#10;using System.Windows;&#10;using System.Windows.Controls;&#10;using System.Windows.Media.Animation;&#10;&#10;namespace </xsl:text>
    <xsl:value-of select="substring-before(@x:Class, '.')"/>
    <xsl:text>&#10;{&#10;    public partial class </xsl:text>
    <xsl:value-of select="substring-after(@x:Class, '.')"/>
    <xsl:text>&#10;    {&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('        internal ', local-name(), ' ', @x:Name, ';&#10;')"/>
    </xsl:for-each>
    <xsl:text>&#10;        public void InitializeComponent()&#10;        {&#10;</xsl:text>
    <xsl:value-of select="concat('            Application.LoadComponent(this, new Uri(&quot;', $uri, '&quot;, UriKind.Relative));&#10;')"/>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('            ', @x:Name, ' = (', local-name(), ')FindName(&quot;', @x:Name, '&quot;);&#10;')"/>
    </xsl:for-each>
    <xsl:text>        }&#10;    }&#10;}&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
