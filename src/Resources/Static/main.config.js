window.xafMobileConfig = { Version: '17.2.4' };
